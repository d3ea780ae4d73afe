// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeConnection): what the T-SQL
// rewriting needs to know of a database's schema, and the rewritten statements, kept per file.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed partial class SqlCeConnection
    {
        private sealed class SchemaInfo
        {
            internal readonly Dictionary<string, Dictionary<string, bool>> Tables = new Dictionary<string, Dictionary<string, bool>>(StringComparer.OrdinalIgnoreCase);
            internal readonly HashSet<string> TextColumnNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            internal readonly ConcurrentDictionary<string, TranslatedSql> Statements = new ConcurrentDictionary<string, TranslatedSql>();
        }

        private static readonly ConcurrentDictionary<string, SchemaInfo> Schemas = new ConcurrentDictionary<string, SchemaInfo>();

        internal TranslatedSql Translate(string sql)
        {
            var schema = Schemas.GetOrAdd(GetFilePath(_connectionString), path => ReadSchema());
            return schema.Statements.GetOrAdd(sql, text => new TSqlTranslator((table, column) => IsTextColumn(schema, table, column)).Translate(text));
        }

        /// <summary>A statement that changes the schema makes it be read again.</summary>
        internal void AfterStatement(string sql)
        {
            string upper = sql.ToUpperInvariant();
            if (upper.Contains("CREATE ") || upper.Contains("ALTER ") || upper.Contains("DROP "))
            {
                SchemaInfo removed;
                Schemas.TryRemove(GetFilePath(_connectionString), out removed);
            }
        }

        private static bool IsTextColumn(SchemaInfo schema, string table, string column)
        {
            Dictionary<string, bool> columns;
            bool isText;
            if (table != null && schema.Tables.TryGetValue(table, out columns) && columns.TryGetValue(column, out isText))
            {
                return isText;
            }
            // An alias or no table: by the column's name in any table.
            return schema.TextColumnNames.Contains(column);
        }

        private SchemaInfo ReadSchema()
        {
            var schema = new SchemaInfo();
            var tables = new List<string>();
            using (var cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table', 'view')";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(reader.GetString(0));
                }
            }
            foreach (string table in tables)
            {
                var columns = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
                using (var cmd = Inner.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string type = Convert.ToString(reader.GetValue(2)).ToUpperInvariant();
                            bool isText = type.Contains("CHAR") || type.Contains("TEXT") || type.Contains("CLOB");
                            string name = reader.GetString(1);
                            columns[name] = isText;
                            if (isText) schema.TextColumnNames.Add(name);
                        }
                    }
                }
                schema.Tables[table] = columns;
            }
            return schema;
        }
    }
}
