// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeCommand): runs the command's
// T-SQL on SQLite after TSqlTranslator has rewritten the forms SQLite reads otherwise.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Connection, transaction, text and parameters may all change after Prepare: each execution
    /// builds its SQLite statement from the values set at that moment.
    /// </summary>
    public sealed partial class SqlCeCommand : DbCommand, ICloneable
    {
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
        private string _commandText = "";
        private SqlCeConnection _connection;
        private SqlCeTransaction _transaction;

        public SqlCeCommand()
        {
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
        }

        public SqlCeCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText)
        {
            _connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection)
        {
            _transaction = transaction;
        }

        public override string CommandText
        {
            get { return _commandText; }
            set { _commandText = value ?? ""; }
        }

        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SqlCeConnection)value; }
        }

        public new SqlCeTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return _parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _parameters; }
        }

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        /// <summary>SQLite prepares each statement when it runs, so nothing is kept here.</summary>
        public override void Prepare()
        {
            if (_connection == null || _connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Prepare requires an open connection.");
            }
        }

        public override void Cancel()
        {
        }

        public override int ExecuteNonQuery()
        {
            using (var cmd = BuildCommand())
            {
                try
                {
                    int result = cmd.ExecuteNonQuery();
                    _connection.AfterStatement(cmd.CommandText);
                    return result;
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e);
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
            {
                if (reader.Read())
                {
                    return reader.GetValue(0);
                }
                return null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var cmd = BuildCommand();
            try
            {
                return new SqlCeDataReader(cmd, cmd.ExecuteReader(behavior), behavior, _connection);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw new SqlCeException(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public object Clone()
        {
            var clone = new SqlCeCommand(_commandText, _connection, _transaction);
            clone.CommandType = CommandType;
            clone.CommandTimeout = CommandTimeout;
            foreach (SqlCeParameter p in _parameters)
            {
                clone.Parameters.Add((SqlCeParameter)p.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Binds only the parameters the statement names, matched without regard to case (the
        /// code upper-cases some statements), and refuses a statement whose parameter is missing.
        /// </summary>
        private SqliteCommand BuildCommand()
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            }
            // TableDirect commands are refused here with NotSupportedException, unlike SQL Server
            // Compact, which can open a table by name for direct access with this command type.
            if (CommandType == CommandType.TableDirect)
            {
                throw new NotSupportedException("TableDirect commands are not supported.");
            }
            var inner = _connection.Inner;
            var translated = _connection.Translate(_commandText);
            var cmd = inner.CreateCommand();
            cmd.CommandText = translated.Text;
            if (_transaction != null && _transaction.Inner != null && _transaction.Connection == _connection)
            {
                cmd.Transaction = _transaction.Inner;
            }
            foreach (string name in translated.ParameterNames)
            {
                int index = _parameters.IndexOf(name);
                if (index < 0)
                {
                    cmd.Dispose();
                    throw new SqlCeException("The parameterized query expects the parameter " + name + ", which was not supplied.", 25024);
                }
                var p = _parameters[index];
                var sp = cmd.CreateParameter();
                sp.ParameterName = name;
                object value = SqlCeTypes.ToSqliteValue(p.Value, p.SqlDbType);
                sp.DbType = SqlCeTypes.SqliteDbType(value);
                sp.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }
    }
}
