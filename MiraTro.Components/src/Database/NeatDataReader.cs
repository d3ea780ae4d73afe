/*
 * Adapts a SqlCeDataReader to IDataReader, forwarding most members unchanged. GetValue and
 * GetValues differ: any string value beginning with "DBPUDF" is passed to
 * DatabaseUDF.ParseAndModifyForUDF, and that result is returned in place of the stored text. Typed
 * getters such as GetString return the raw stored value, so code reading through them sees the
 * "DBPUDF" text itself. Instances come only from the implicit conversion, because the constructor
 * is private.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database
{
  class NeatDataReader : IDataReader
  {
    /// <summary>
    /// Each conversion makes a new wrapper around the same reader, and the wrapper's Dispose and
    /// Close act directly on that reader.
    /// </summary>
    public static implicit operator NeatDataReader(SqlCeDataReader reader)
    {
      return new NeatDataReader(reader);
    }

    private readonly SqlCeDataReader _sqlDataReader;
    private NeatDataReader(SqlCeDataReader dataReader)
    {
      _sqlDataReader = dataReader;
    }


    #region SqlDataReader Wrappers

    #region IDataReader Members

    public void Dispose()
    {
      _sqlDataReader.Dispose();
    }

    #endregion

    #region IDataRecord Members

    public string GetName(int i)
    {
      return _sqlDataReader.GetName(i);
    }

    public string GetDataTypeName(int i)
    {
      return _sqlDataReader.GetDataTypeName(i);
    }

    public Type GetFieldType(int i)
    {
      return _sqlDataReader.GetFieldType(i);
    }

    public object GetValue(int i)
    {
      object value = _sqlDataReader.GetValue(i);
      // Only string values are checked; numbers, dates, DBNull and byte arrays pass through as
      // read.
      if (value is String)
      {
        return ParseAndModifyForUDF((string)value);
      }
      return value;
    }

    public int GetValues(object[] values)
    {
      // The wrapped reader fills the array first, then strings are rewritten in place; the
      // returned count is the wrapped reader's and is not changed by the rewriting.
      int result = _sqlDataReader.GetValues(values);
      // The loop covers the whole array, not just the first 'result' entries, so strings the
      // caller left beyond the filled range are checked too.
      for (int i = 0; i < values.Length; i++)
      {
        if (values[i] is String)
        {
          values[i] = ParseAndModifyForUDF((string)values[i]);
        }
      }
      return result;
    }

    public int GetOrdinal(string name)
    {
      return _sqlDataReader.GetOrdinal(name);
    }

    public bool GetBoolean(int i)
    {
      return _sqlDataReader.GetBoolean(i);
    }

    public byte GetByte(int i)
    {
      return _sqlDataReader.GetByte(i);
    }

    public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
    {
      return _sqlDataReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
    }

    public char GetChar(int i)
    {
      return _sqlDataReader.GetChar(i);
    }

    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
    {
      return _sqlDataReader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
    }

    public Guid GetGuid(int i)
    {
      return _sqlDataReader.GetGuid(i);
    }

    public Int16 GetInt16(int i)
    {
      return _sqlDataReader.GetInt16(i);
    }

    public Int32 GetInt32(int i)
    {
      return _sqlDataReader.GetInt32(i);
    }

    public Int64 GetInt64(int i)
    {
      return _sqlDataReader.GetInt64(i);
    }

    public float GetFloat(int i)
    {
      return _sqlDataReader.GetFloat(i);
    }

    public double GetDouble(int i)
    {
      return _sqlDataReader.GetDouble(i);
    }

    public string GetString(int i)
    {
      return _sqlDataReader.GetString(i);
    }

    public Decimal GetDecimal(int i)
    {
      return _sqlDataReader.GetDecimal(i);
    }

    public DateTime GetDateTime(int i)
    {
      return _sqlDataReader.GetDateTime(i);
    }

    public IDataReader GetData(int i)
    {
      throw new NotImplementedException();
    }

    public bool IsDBNull(int i)
    {
      return _sqlDataReader.IsDBNull(i);
    }

    public int FieldCount
    {
      get { return _sqlDataReader.FieldCount; }
    }

    object IDataRecord.this[int i]
    {
      get { throw new NotImplementedException(); }
    }

    object IDataRecord.this[string name]
    {
      get { throw new NotImplementedException(); }
    }

    #endregion

    #region IDataReader Members

    public void Close()
    {
      _sqlDataReader.Close();
    }

    public DataTable GetSchemaTable()
    {
      return _sqlDataReader.GetSchemaTable();
    }

    public bool NextResult()
    {
      return _sqlDataReader.NextResult();
    }

    public bool Read()
    {
      return _sqlDataReader.Read();
    }

    public int Depth
    {
      get { return _sqlDataReader.Depth; }
    }

    public bool IsClosed
    {
      get { return _sqlDataReader.IsClosed; }
    }

    public int RecordsAffected
    {
      get { return _sqlDataReader.RecordsAffected; }
    }

    public bool HasRows
    {
      get { return _sqlDataReader.HasRows; }
    }

    #endregion

    #endregion

    /// <summary>
    /// The prefix test is case-sensitive, so "dbpudf..." is returned unchanged.
    /// </summary>
    static object ParseAndModifyForUDF(string s)
    {
      return s.StartsWith("DBPUDF") ? DatabaseUDF.ParseAndModifyForUDF(s) : s;
    }
  }
}
