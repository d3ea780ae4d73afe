// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeDataReader): reads the rows of a
// SQLite statement; the typed getters convert SQLite's storage classes to the types asked for.
// The rows are read when the statement runs, so a computed column's type can follow all its values.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public partial class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _inner;
        private readonly CommandBehavior _behavior;
        private readonly SqlCeConnection _connection;
        private readonly List<object[]> _rows = new List<object[]>();
        private Type[] _types;
        private bool[] _computed;
        private int _row;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader inner, CommandBehavior behavior, SqlCeConnection connection)
        {
            _command = command;
            _inner = inner;
            _behavior = behavior;
            _connection = connection;
            ReadRows();
        }

        /// <summary>
        /// Reads the rows of the current result. SQLite types each value on its own, so a computed
        /// column (a decimal column times an int) holds whole numbers in some rows and reals in
        /// others: its type is Decimal if any row holds a real, as T-SQL types such a column.
        /// </summary>
        private void ReadRows()
        {
            _rows.Clear();
            _row = -1;
            _types = new Type[_inner.FieldCount];
            _computed = new bool[_types.Length];
            for (int i = 0; i < _types.Length; i++)
            {
                _types[i] = _inner.GetFieldType(i);
                _computed[i] = string.IsNullOrEmpty(_inner.GetDataTypeName(i));
            }
            try
            {
                while (_inner.Read())
                {
                    var values = new object[_types.Length];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = ReadValue(i);
                        if (IsComputed(i) && values[i] is double) _types[i] = typeof(decimal);
                        else if (IsComputed(i) && values[i] is long && _types[i] == typeof(object)) _types[i] = typeof(long);
                    }
                    _rows.Add(values);
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return _inner.FieldCount; }
        }

        public override bool HasRows
        {
            get { return _rows.Count > 0; }
        }

        public override bool IsClosed
        {
            get { return _inner.IsClosed; }
        }

        public override int RecordsAffected
        {
            get { return _inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            return ++_row < _rows.Count;
        }

        public override bool NextResult()
        {
            if (!_inner.NextResult())
            {
                return false;
            }
            ReadRows();
            return true;
        }

        public override void Close()
        {
            if (!_inner.IsClosed)
            {
                _inner.Close();
            }
            _command.Dispose();
            if ((_behavior & CommandBehavior.CloseConnection) != 0)
            {
                _connection.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Key columns are reported only when KeyInfo is asked for, as SQL Server Compact does
        /// (Mono.Data.Sqlite otherwise marks the key columns of the tables a query reads, and
        /// DataTable.Load would then merge rows sharing such a value).
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataTable schema = _inner.GetSchemaTable();
            for (int i = 0; i < schema.Rows.Count; i++)
            {
                if ((_behavior & CommandBehavior.KeyInfo) == 0)
                {
                    schema.Rows[i]["IsKey"] = false;
                }
                schema.Rows[i]["DataType"] = GetFieldType(i);
            }
            return schema;
        }

        public override string GetName(int ordinal)
        {
            return _inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return _inner.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _inner.GetDataTypeName(ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = _types[ordinal];
            if (IsComputed(ordinal))
            {
                if (type == typeof(long)) return typeof(int);
                if (type == typeof(double)) return typeof(decimal);
            }
            return type;
        }

        /// <summary>A computed column (COUNT(*), COALESCE(...), a sum) has no declared type.</summary>
        private bool IsComputed(int ordinal)
        {
            return _computed[ordinal];
        }

        public override bool IsDBNull(int ordinal)
        {
            return _rows[_row][ordinal] == DBNull.Value;
        }

        /// <summary>
        /// Columns come back as the type their declaration names (see the schema script). Computed
        /// values come back typed as T-SQL types them: whole numbers as Int32 (Int64 when too
        /// large), other numbers as Decimal (the schema's fractional columns are all decimal).
        /// </summary>
        public override object GetValue(int ordinal)
        {
            object value = _rows[_row][ordinal];
            if (IsComputed(ordinal))
            {
                if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue && _types[ordinal] == typeof(long)) return (int)(long)value;
                if (value is double || (value is long && _types[ordinal] == typeof(decimal))) return Convert.ToDecimal(value);
            }
            return value;
        }

        private object ReadValue(int ordinal)
        {
            object value;
            try
            {
                value = _inner.GetValue(ordinal);
            }
            catch (FormatException)
            {
                // A value that does not match its declared type (e.g. a date kept as other text)
                // is returned as it is stored.
                value = _inner.GetString(ordinal);
            }
            return value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        private object Raw(int ordinal)
        {
            object value = GetValue(ordinal);
            if (value == DBNull.Value)
            {
                throw new SqlNullValueException(GetName(ordinal));
            }
            return value;
        }

        /// <summary>
        /// A text value of "0" or "false" (in any case) reads as false and any other text as true,
        /// and other values go through Convert.ToBoolean; SQL Server Compact's GetBoolean throws
        /// InvalidCastException for a column that is not bit.
        /// </summary>
        public override bool GetBoolean(int ordinal)
        {
            object value = Raw(ordinal);
            if (value is string)
            {
                return (string)value != "0" && !((string)value).Equals("false", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert accepts any numeric value or numeric text here, so GetInt32 on a bigint, float
        /// or nvarchar column succeeds unless the value is out of range, which gives
        /// OverflowException; SQL Server Compact throws InvalidCastException unless the column is
        /// int. The other numeric getters here convert in the same way.
        /// </summary>
        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(Raw(ordinal), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text is parsed with the invariant culture here, so a date kept as text reads as a
        /// DateTime; SQL Server Compact throws InvalidCastException for a column that is not
        /// datetime.
        /// </summary>
        public override DateTime GetDateTime(int ordinal)
        {
            object value = Raw(ordinal);
            if (value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            object value = Raw(ordinal);
            if (value is Guid)
            {
                return (Guid)value;
            }
            if (value is byte[])
            {
                return new Guid((byte[])value);
            }
            return new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A DateTime is formatted through SqlCeTypes.FormatDateTime and any other non-null value
        /// through Convert.ToString, so GetString accepts every column type here; SQL Server
        /// Compact throws InvalidCastException for a column that is not character data.
        /// </summary>
        public override string GetString(int ordinal)
        {
            object value = Raw(ordinal);
            if (value is DateTime)
            {
                return SqlCeTypes.FormatDateTime((DateTime)value);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public override char GetChar(int ordinal)
        {
            return GetString(ordinal)[0];
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = Raw(ordinal) as byte[];
            if (data == null)
            {
                throw new InvalidCastException("The column does not hold binary data.");
            }
            if (buffer == null)
            {
                return data.Length;
            }
            long count = Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null)
            {
                return data.Length;
            }
            long count = Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, (int)count);
            return count;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
    }
}
