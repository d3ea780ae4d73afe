// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeParameter and
// SqlCeParameterCollection): named command parameters, handed to SQLite when the command runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed partial class SqlCeParameter : DbParameter, ICloneable
    {
        private SqlDbType _sqlDbType = SqlDbType.NVarChar;
        private bool _typeSet;
        private object _value;

        public SqlCeParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public SqlCeParameter(string name, object value) : this()
        {
            ParameterName = name;
            Value = value;
        }

        public SqlCeParameter(string name, SqlDbType dataType) : this()
        {
            ParameterName = name;
            SqlDbType = dataType;
        }

        public SqlCeParameter(string name, SqlDbType dataType, int size) : this(name, dataType)
        {
            Size = size;
        }

        public SqlCeParameter(string name, SqlDbType dataType, int size, string sourceColumn) : this(name, dataType, size)
        {
            SourceColumn = sourceColumn;
        }

        /// <summary>
        /// Until a type is set it follows the value, as in SQL Server Compact.
        /// </summary>
        public SqlDbType SqlDbType
        {
            get { return _typeSet || _value == null ? _sqlDbType : SqlCeTypes.FromValue(_value); }
            set
            {
                _sqlDbType = value;
                _typeSet = true;
            }
        }

        public override DbType DbType
        {
            get { return SqlCeTypes.ToDbType(SqlDbType); }
            set { SqlDbType = SqlCeTypes.FromDbType(value); }
        }

        public override void ResetDbType()
        {
            _typeSet = false;
            _sqlDbType = SqlDbType.NVarChar;
        }

        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }

        public override object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return ParameterName;
        }
    }

    public sealed partial class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        internal List<SqlCeParameter> Items
        {
            get { return _items; }
        }

        public new SqlCeParameter this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get
            {
                int index = IndexOf(parameterName);
                if (index < 0)
                {
                    throw new IndexOutOfRangeException("A SqlCeParameter with ParameterName '" + parameterName + "' is not contained by this SqlCeParameterCollection.");
                }
                return _items[index];
            }
            set { _items[IndexOf(parameterName)] = value; }
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _items.Add(value);
            return value;
        }

        public override int Add(object value)
        {
            _items.Add((SqlCeParameter)value);
            return _items.Count - 1;
        }

        public SqlCeParameter Add(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            return Add(new SqlCeParameter(parameterName, type, size));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public override bool Contains(object value)
        {
            return _items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>Names are compared without regard to case, with or without the '@'.</summary>
        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (string.Equals(Bare(_items[i].ParameterName), Bare(parameterName), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public override int IndexOf(object value)
        {
            return _items.IndexOf(value as SqlCeParameter);
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, (SqlCeParameter)value);
        }

        public override void Remove(object value)
        {
            _items.Remove(value as SqlCeParameter);
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("A SqlCeParameter with ParameterName '" + parameterName + "' is not contained by this SqlCeParameterCollection.");
            }
            _items.RemoveAt(index);
        }

        public override object SyncRoot
        {
            get { return ((ICollection)_items).SyncRoot; }
        }

        public override bool IsFixedSize
        {
            get { return false; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool IsSynchronized
        {
            get { return false; }
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this[parameterName] = (SqlCeParameter)value;
        }

        private static string Bare(string name)
        {
            return name == null ? "" : name.TrimStart('@');
        }
    }
}
