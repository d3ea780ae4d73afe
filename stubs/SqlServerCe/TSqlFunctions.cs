// Stand-in for SQL Server Compact 3.5: the T-SQL functions the suite's SQL calls, registered as
// SQLite functions for every connection.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class TSqlFunctions
    {
        private static bool _registered;

        internal static void Register()
        {
            if (_registered) return;
            _registered = true;
            SqliteFunction.RegisterFunction(typeof(GetDate));
            SqliteFunction.RegisterFunction(typeof(Len));
            SqliteFunction.RegisterFunction(typeof(Year));
            SqliteFunction.RegisterFunction(typeof(Str));
            SqliteFunction.RegisterFunction(typeof(ConvertTo));
        }

        /// <summary>GETDATE(): the local time, as dates are kept (see SqlCeTypes).</summary>
        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private sealed class GetDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return SqlCeTypes.FormatDateTime(DateTime.Now);
            }
        }

        /// <summary>LEN(s): the length without trailing blanks.</summary>
        [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class Len : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return null;
                return (long)Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
            }
        }

        /// <summary>YEAR(date): the year of a date kept as text.</summary>
        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class Year : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return null;
                return (long)DateTime.Parse(Convert.ToString(args[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Year;
            }
        }

        /// <summary>STR(n): the number rounded to a whole one, right-aligned in 10 characters.</summary>
        [SqliteFunction(Name = "STR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class Str : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return null;
                string text = Math.Round(Convert.ToDouble(args[0], CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
                return text.Length > 10 ? new string('*', 10) : text.PadLeft(10);
            }
        }

        /// <summary>
        /// CONVERT('type', value[, style]), its type quoted by the translator: to DATETIME, a date
        /// in any form becomes the kept form; to text, a date with style 120 (yyyy-mm-dd hh:mi:ss)
        /// or 101 (mm/dd/yyyy) is written so, then cut to the type's length.
        /// </summary>
        [SqliteFunction(Name = "CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class ConvertTo : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] == null || args[1] is DBNull) return null;
                string type = Convert.ToString(args[0], CultureInfo.InvariantCulture).ToUpperInvariant();
                string value = Convert.ToString(args[1], CultureInfo.InvariantCulture);
                if (type.StartsWith("DATETIME")) return SqlCeTypes.FormatDateTime(DateTime.Parse(value, CultureInfo.InvariantCulture));
                if (args.Length > 2 && args[2] != null && !(args[2] is DBNull))
                {
                    DateTime date = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    value = date.ToString(Convert.ToInt32(args[2], CultureInfo.InvariantCulture) == 101 ? "MM/dd/yyyy" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                int open = type.IndexOf('(');
                if (open > 0)
                {
                    int length = int.Parse(type.Substring(open + 1, type.Length - open - 2), CultureInfo.InvariantCulture);
                    if (value.Length > length) value = value.Substring(0, length);
                }
                return value;
            }
        }
    }
}
