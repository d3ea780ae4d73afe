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
    }
}
