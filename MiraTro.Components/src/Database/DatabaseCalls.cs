/*
 * Runs SQL statements against the SQL Server Compact databases named in DatabaseNames, defaulting
 * to the main "neatworks" database, and offers C# versions of a few SQL string functions plus
 * maintenance over all eleven database files. Every query method goes through PrepareCmd, which
 * reuses one command object per statement text from a static cache and binds it to the current
 * connection and transaction. One of two parameter binders then fills the command:
 * ConvertParameters for Parameter arrays, PrepareParameters for ParameterCollection. Because
 * cached commands are shared, both binders remove any parameter of the same name left from an
 * earlier call before adding the new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database
{
    public class DatabaseCalls
    {
        /// <summary>
        /// Shared by all callers for the life of the process; a command stored here keeps its
        /// parameters between calls.
        /// </summary>
        private static readonly ICommandCache _commandCache = new CommandCache();


        /// <summary>
        /// Reads the first column of the first row through a data reader, so a statement returning
        /// no rows yields noChangeValue, a database NULL yields null, and other values pass through
        /// ConvertScalarValueToType.
        /// </summary>
        public static Object ExecuteScalar(string statement, Parameter[] parameters, Object noChangeValue)
        {
            var cmd = PrepareCmd(CommandType.Text, statement);
            ConvertParameters(cmd, parameters);

            using (var o = cmd.ExecuteReader())
            {
                if (o.Read())
                {
                    var value = o.GetValue(0);
                    return value == DBNull.Value ? null : ConvertScalarValueToType(value);
                }
                return noChangeValue;
            }
        }


        /// <summary>
        /// The same with a single parameter. It is generic so that a call passing null for the
        /// parameters still picks the array form.
        /// </summary>
        public static Object ExecuteScalar<T>(string statement, T parameter, Object noChangeValue) where T : Parameter
        {
            // Wraps the single parameter in a one-element array and delegates to the array
            // overload.
            return ExecuteScalar(statement, new[] { parameter }, noChangeValue);
        }


        /// <summary>
        /// Normalises Boolean and Byte results to byte, so a bit column holding true comes back as
        /// (byte)1; all other types are returned unchanged.
        /// </summary>
        private static Object ConvertScalarValueToType(Object value)
        {
            if (value == null)
            {
                return null;
            }
            var type = value.GetType();
            if (type == typeof(Byte) || type == typeof(Boolean))
            {
                return Convert.ToByte(value);
            }
            return value;
        }


        /// <summary>
        /// Unlike ExecuteNonQuery, binds through PrepareParameters, so Size, SourceColumn and
        /// Direction of each parameter reach the command.
        /// </summary>
        public static int ExecuteDynamicNonQuery(string statement, ParameterCollection parameters, string database)
        {
            var cmd = PrepareCmd(CommandType.Text, statement, database);
            PrepareParameters(cmd, parameters);
            return cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Uses the command's own ExecuteScalar, so neither the noChangeValue substitution nor the
        /// byte conversion of the non-generic ExecuteScalar applies here.
        /// </summary>
        public static Object ExecuteDynamicScalar(string statement, ParameterCollection parameters, string database)
        {
            var cmd = PrepareCmd(CommandType.Text, statement, database);
            PrepareParameters(cmd, parameters);
            return cmd.ExecuteScalar();
        }


        /// <summary>
        /// The reader stays open on the shared connection; the caller disposes it.
        /// </summary>
        public static IDataReader ExecuteDynamicReader(string statement, ParameterCollection parameters, string database)
        {
            var cmd = PrepareCmd(CommandType.Text, statement, database);
            PrepareParameters(cmd, parameters);
            NeatDataReader reader = (NeatDataReader)cmd.ExecuteReader();
            return reader;
        }


        public static int ExecuteNonQuery(string statement, Parameter[] parameters, string databaseName)
        {
            var cmd = PrepareCmd(CommandType.Text, statement, databaseName);
            ConvertParameters(cmd, parameters);
            return cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// The params form lets callers list parameters inline; it always targets the main
        /// database.
        /// </summary>
        public static int ExecuteNonQuery(string statement, params Parameter[] parameters)
        {
            return ExecuteNonQuery(statement, parameters, DatabaseNames.NeatWorks);
        }


        /// <summary>
        /// Passes an empty array, so no parameters are bound.
        /// </summary>
        public static IDataReader ExecuteReader(string statement)
        {
            return ExecuteReader(statement, new Parameter[] { }, DatabaseNames.NeatWorks);
        }


        public static IDataReader ExecuteReader(string statement, params Parameter[] parameters)
        {
            return ExecuteReader(statement, parameters, DatabaseNames.NeatWorks);
        }


        public static IDataReader ExecuteReader(string statement, Parameter[] parameters, string databaseName)
        {
            var cmd = PrepareCmd(CommandType.Text, statement, databaseName);
            ConvertParameters(cmd, parameters);
            NeatDataReader reader = (NeatDataReader)cmd.ExecuteReader();
            return reader;
        }


        /// <summary>
        /// int.MaxValue as the length means strings are never truncated.
        /// </summary>
        public static T GetParameterValue<T>(Parameter parameter)
        {
            return GetParameterValue<T>(parameter, int.MaxValue);
        }


        /// <summary>
        /// Converts a parameter's value to T: DBNull gives default(T), a few nullable numeric
        /// types, Guid? and string are converted explicitly, and anything else is unboxed directly,
        /// which needs the stored type to match T.
        /// </summary>
        public static T GetParameterValue<T>(Parameter parameter, int length)
        {
            object value = parameter.Value;
            if (value == DBNull.Value)
            {
                return default(T);
            }

            // A bit value read into a non-bool type becomes 1 or 0 first, so true requested as
            // int? goes through Convert.ToInt32(1) and returns 1.
            if (parameter.Type == SqlDbType.Bit)
            {
                if (value is bool && typeof(T) != typeof(bool) && typeof(T) != typeof(bool?))
                {
                    var tmp = (bool)value;
                    value = tmp ? 1 : 0;
                }
            }

            if (typeof(T) == typeof(int?))
            {
                return (T)(object)Convert.ToInt32(value);
            }
            if (typeof(T) == typeof(short?))
            {
                return (T)(object)Convert.ToInt16(value);
            }
            if (typeof(T) == typeof(byte?))
            {
                return (T)(object)Convert.ToByte(value);
            }
            if (typeof(T) == typeof(decimal?))
            {
                return (T)(object)Convert.ToDecimal(value);
            }
            if (typeof(T) == typeof(string))
            {
                var strValue = Convert.ToString(value);
                // Cuts the text to at most length characters, for example "abcdef" with length 3
                // gives "abc".
                strValue = strValue.Length > length ? strValue.Substring(0, length) : strValue;
                return (T)(object)strValue;
            }
            if (typeof(T) == typeof(Guid?))
            {
                // Parses the value's string form, so a Guid or any text in a valid Guid format
                // works.
                return (T)(object)new Guid(value.ToString());
            }
            return (T)value;
        }


        /// <summary>
        /// Binds each Parameter by name, sending a null value as DBNull with IsNullable set and
        /// picking the SQL type from the runtime type of the value; a null array adds nothing.
        /// </summary>
        private static void ConvertParameters(SqlCeCommand cmd, IEnumerable<Parameter> parameters)
        {
            if (parameters == null) return;

            foreach (var p in parameters) 
            {
                // The cached command may still hold this name from an earlier call; adding it
                // again would create a duplicate.
                if (cmd.Parameters.Contains(p.Name))
                {
                    cmd.Parameters.RemoveAt(p.Name);
                }
                var sqlParameter = cmd.CreateParameter();
                sqlParameter.ParameterName = p.Name;
                sqlParameter.IsNullable = p.Value == null;
                sqlParameter.SqlDbType = InterpretDbType(p.Value);
                sqlParameter.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(sqlParameter);
            }
        }


        /// <summary>
        /// Copies Size, SourceColumn and Direction as well, but assigns the value unchanged with no
        /// DBNull substitution.
        /// </summary>
        private static void PrepareParameters(SqlCeCommand cmd, IEnumerable<Parameter> parameters)
        {
            if (parameters == null) return;

            foreach (var p in parameters)
            {
                if (cmd.Parameters.Contains(p.Name))
                {
                    cmd.Parameters.RemoveAt(p.Name);
                }
                var sqlParameter = cmd.CreateParameter();
                sqlParameter.ParameterName = p.Name;
                sqlParameter.SqlDbType = InterpretDbType(p.Value);
                sqlParameter.Size = p.Size;
                sqlParameter.SourceColumn = p.SourceColumn;
                sqlParameter.Direction = p.Direction;
                sqlParameter.Value = p.Value;
                cmd.Parameters.Add(sqlParameter);
            }
        }


        /// <summary>
        /// Maps a CLR value to a SQL type; null and any type not listed fall through to NVarChar.
        /// </summary>
        private static SqlDbType InterpretDbType(object value)
        {
            if (value is bool)
            {
                return SqlDbType.Bit;
            }
            if (value is char)
            {
                return SqlDbType.Char;
            }
            if (value is DateTime)
            {
                return SqlDbType.DateTime;
            }
            if (value is decimal)
            {
                return SqlDbType.Decimal;
            }
            if (value is Byte[])
            {
                return SqlDbType.Image;
            }
            if (value is int)
            {
                return SqlDbType.Int;
            }
            if (value is short)
            {
                return SqlDbType.SmallInt;
            }
            // Strings longer than 4000 characters go to NText, so a 4001-character string is NText
            // and a 4000-character one is NVarChar.
            if (value is string && ((string)value).Length > 4000)
            {
                return SqlDbType.NText;
            }
            if (value is string && ((string)value).Length <= 4000)
            {
                return SqlDbType.NVarChar;
            }
            if (value is Byte)
            {
                return SqlDbType.TinyInt;
            }
            if (value is Guid)
            {
                return SqlDbType.UniqueIdentifier;
            }
            return SqlDbType.NVarChar;
        }


        /// <summary>
        /// A cached command is rebound to the connection and current transaction on each call,
        /// because both may have changed since it was stored; a new command is created from the
        /// connection, given the current transaction and cached under its text.
        /// </summary>
        private static SqlCeCommand PrepareCmd(CommandType commandType, string commandText, string database)
        {
            SqlCeCommand cmd;
            if (_commandCache.IsCached(commandText))
            {
                cmd = _commandCache.GetCommand(commandText);
                cmd.Connection = ((NeatConnection)DBConnection.GetConnection(database)).Connection;
                cmd.Transaction = (SqlCeTransaction)DBConnection.GetCurrentTransaction(database);
                return cmd;
            }

            cmd = (SqlCeCommand)DBConnection.GetConnection(database).CreateCommand();
            cmd.CommandType = commandType;
            cmd.CommandText = commandText;

            cmd.Transaction = (SqlCeTransaction)DBConnection.GetCurrentTransaction(database);

            _commandCache.CacheCommand(cmd);
            return cmd;
        }


        private static SqlCeCommand PrepareCmd(CommandType commandType, string commandText)
        {
            return PrepareCmd(commandType, commandText, DatabaseNames.NeatWorks);
        }


        /// <summary>
        /// C# versions of SQL string functions; each calls a string method on value, so value must
        /// not be null.
        /// </summary>
        public static string RTRIM(string value)
        {
            return value.TrimEnd();
        }


        public static int LEN(string value)
        {
            return value.Length;
        }


        /// <summary>
        /// Returns replacement when value equals the default of T, so COALESCE(0, 5) returns 5 and
        /// COALESCE(3, 5) returns 3; value must be non-null, since Equals is called on it.
        /// </summary>
        public static T COALESCE<T>(T value, T replacement)
        {
            if (!value.Equals(default(T)))
            {
                return value;
            }
            return replacement;
        }


        /// <summary>
        /// Returns the whole string when it is shorter than len, so LEFT("ab", 5) gives "ab".
        /// </summary>
        public static string LEFT(string value, int len)
        {
            if (value.Length < len)
            {
                return value;
            }
            return value.Substring(0, len);
        }


        /// <summary>
        /// Truncates the value's text to varcharLen characters, so CONVERT(3, 12345) gives "123".
        /// </summary>
        public static string CONVERT(int varcharLen, Object value)
        {
            if (value.ToString().Length < varcharLen)
            {
                return value.ToString();
            }
            return value.ToString().Substring(0, varcharLen);
        }


        /// <summary>
        /// start is zero-based, as in String.Substring.
        /// </summary>
        public static string SUBSTRING(string value, int start, int len)
        {
            return value.Substring(start, len);
        }


        /// <summary>
        /// Closes the main connection before shrinking its file, then shrinks imagedb1 through
        /// imagedb10 using their connection strings.
        /// </summary>
        public static void Shrink()
        {
            var receiptConnection = DBConnection.GetConnection(DatabaseNames.NeatWorks);
            receiptConnection.Close();
            var rdbEngine = new SqlCeEngine(receiptConnection.ConnectionString);
            rdbEngine.Shrink();
            for (var i = 1; i < 11; i++)
            {
                var imagedb = "imagedb" + i;
                var connection = DBConnection.GetConnection(imagedb);
                rdbEngine = new SqlCeEngine(connection.ConnectionString);
                rdbEngine.Shrink();
            }
        }


        /// <summary>
        /// Each connection is opened only to read its connection string and is disposed before the
        /// engine compacts that file in place.
        /// </summary>
        public static void Compact()
        {
            string receiptConnectionString;
            using (var receiptConnection = DBConnection.GetConnection(DatabaseNames.NeatWorks))
            {
                receiptConnectionString = receiptConnection.ConnectionString;
            }
            using (var rdbEngine = new SqlCeEngine(receiptConnectionString))
            {
                rdbEngine.Compact(null);
            }

            for (var i = 1; i < 11; i++)
            {
                var imagedb = "imagedb" + i;
                string connectionString;
                using (var connection = DBConnection.GetConnection(imagedb))
                {
                    connectionString = connection.ConnectionString;
                }
                using (var rdbEngine = new SqlCeEngine(connectionString))
                {
                    rdbEngine.Compact(null);
                }
            }
        }

        /// <summary>
        /// Same order as Compact: the main database first, then imagedb1 through imagedb10, each
        /// repaired in place, keeping corrupted rows that can be recovered.
        /// </summary>
        public static void Repair()
        {
            string receiptConnectionString;

            using (var receiptConnection = DBConnection.GetConnection(DatabaseNames.NeatWorks))
            {
                receiptConnectionString = receiptConnection.ConnectionString;
            }

            using (var rdbEngine = new SqlCeEngine(receiptConnectionString))
            {
                rdbEngine.Repair(null, RepairOption.RecoverCorruptedRows);
            }

            for (var i = 1; i < 11; i++)
            {
                var imagedb = "imagedb" + i;
                string connectionString;
                using (var connection = DBConnection.GetConnection(imagedb))
                {
                    connectionString = connection.ConnectionString;
                }

                using (var rdbEngine = new SqlCeEngine(connectionString))
                {
                    rdbEngine.Repair(null, RepairOption.RecoverCorruptedRows);
                }
            }
        }
    }
}
