// Stand-in for SQL Server Compact 3.5: how the values of SqlCeParameters are kept in SQLite.
using System.Globalization;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeTypes
    {
        /// <summary>Dates are kept as sortable text, the same from parameters and from GETDATE().</summary>
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        internal static string FormatDateTime(DateTime value)
        {
            // Whole milliseconds are kept and finer ticks dropped, so 12:00:00.1234567 is stored
            // as 12:00:00.123; SQL Server Compact's datetime instead rounds to steps of 1/300 of a
            // second.
            return value.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        internal static SqlDbType FromValue(object value)
        {
            if (value is bool) return SqlDbType.Bit;
            if (value is byte) return SqlDbType.TinyInt;
            if (value is short) return SqlDbType.SmallInt;
            if (value is int) return SqlDbType.Int;
            if (value is long) return SqlDbType.BigInt;
            if (value is float) return SqlDbType.Real;
            if (value is double) return SqlDbType.Float;
            if (value is decimal) return SqlDbType.Decimal;
            if (value is DateTime) return SqlDbType.DateTime;
            if (value is Guid) return SqlDbType.UniqueIdentifier;
            if (value is byte[]) return SqlDbType.Image;
            return SqlDbType.NVarChar;
        }

        internal static DbType ToDbType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Money: return DbType.Currency;
                case SqlDbType.DateTime: return DbType.DateTime;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Image:
                case SqlDbType.VarBinary:
                case SqlDbType.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }

        internal static SqlDbType FromDbType(DbType type)
        {
            switch (type)
            {
                case DbType.Boolean: return SqlDbType.Bit;
                case DbType.Byte: return SqlDbType.TinyInt;
                case DbType.Int16: return SqlDbType.SmallInt;
                case DbType.Int32: return SqlDbType.Int;
                case DbType.Int64: return SqlDbType.BigInt;
                case DbType.Single: return SqlDbType.Real;
                case DbType.Double: return SqlDbType.Float;
                case DbType.Decimal: return SqlDbType.Decimal;
                case DbType.Currency: return SqlDbType.Money;
                case DbType.Date:
                case DbType.DateTime: return SqlDbType.DateTime;
                case DbType.Guid: return SqlDbType.UniqueIdentifier;
                case DbType.Binary: return SqlDbType.Image;
                default: return SqlDbType.NVarChar;
            }
        }

        /// <summary>
        /// Gives the value as one of SQLite's storage classes: text (strings, guids, dates),
        /// integer (whole numbers, bits), real (decimals) or blob; null for NULL.
        /// </summary>
        internal static object ToSqliteValue(object value, SqlDbType type)
        {
            if (value == null || value == DBNull.Value) return null;
            if (value is string)
            {
                var s = (string)value;
                switch (type)
                {
                    case SqlDbType.Bit: return bool.Parse(s) ? 1L : 0L;
                    case SqlDbType.TinyInt:
                    case SqlDbType.SmallInt:
                    case SqlDbType.Int:
                    case SqlDbType.BigInt: return long.Parse(s, CultureInfo.InvariantCulture);
                    case SqlDbType.DateTime: return FormatDateTime(DateTime.Parse(s, CultureInfo.InvariantCulture));
                    default: return s;
                }
            }
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is Guid) return ((Guid)value).ToString("D");
            if (value is DateTime) return FormatDateTime((DateTime)value);
            if (value is byte[]) return value;
            if (value is char) return value.ToString();
            // A decimal is stored as a double here, so digits past a double's precision are lost:
            // 12345678901234567.89m is kept as 12345678901234568, while SQL Server Compact keeps
            // numeric values exactly.
            if (value is float || value is double || value is decimal) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (value is Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is IConvertible && ((IConvertible)value).GetTypeCode() >= TypeCode.SByte && ((IConvertible)value).GetTypeCode() <= TypeCode.UInt64)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static DbType SqliteDbType(object sqliteValue)
        {
            if (sqliteValue is long) return DbType.Int64;
            if (sqliteValue is double) return DbType.Double;
            if (sqliteValue is byte[]) return DbType.Binary;
            return DbType.String;
        }
    }
}
