// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization.Data.SqlServerCe): the client
// provider that creates tables in, and writes rows to, a SQL Server Compact database file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;

namespace Microsoft.Synchronization.Data.SqlServerCe
{
    public class SqlCeClientSyncProvider : ClientSyncProvider
    {
        public SqlCeClientSyncProvider()
        {
        }

        public SqlCeClientSyncProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public override void CreateSchema(SyncSchemaTable table, TableCreationOption creationOption)
        {
            using (var connection = new SqlCeConnection(ConnectionString))
            {
                connection.Open();
                bool exists = TableExists(connection, table.TableName);
                // In this stub, a table that does not exist falls through and is created; under
                // UseExistingTableOrFail the real provider fails instead.
                if (exists && creationOption == TableCreationOption.UseExistingTableOrFail)
                {
                    return;
                }
                if (exists && creationOption == TableCreationOption.CreateNewTableOrFail)
                {
                    throw new InvalidOperationException("The table " + table.TableName + " already exists.");
                }
                if (exists && creationOption == TableCreationOption.TruncateExistingOrCreateNewTable)
                {
                    Execute(connection, "DELETE FROM [" + table.TableName + "]");
                    return;
                }
                // This stub keeps the existing table and its rows but does not upload them.
                if (exists && creationOption == TableCreationOption.UploadExistingOrCreateNewTable)
                {
                    return;
                }
                if (exists)
                {
                    Execute(connection, "DROP TABLE [" + table.TableName + "]");
                }
                // Only the table's own columns are created; this stub adds none of the
                // change-tracking columns or sync metadata that the real provider keeps in the
                // database.
                Execute(connection, CreateTableStatement(table));
            }
        }

        public override int ApplyRows(string tableName, DataTable rows)
        {
            int failed = 0;
            var names = new List<string>();
            var values = new List<string>();
            foreach (DataColumn column in rows.Columns)
            {
                names.Add("[" + column.ColumnName + "]");
                values.Add("@p" + column.Ordinal);
            }

            using (var connection = new SqlCeConnection(ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "INSERT INTO [" + tableName + "] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
                foreach (DataRow row in rows.Rows)
                {
                    command.Parameters.Clear();
                    foreach (DataColumn column in rows.Columns)
                    {
                        command.Parameters.AddWithValue("@p" + column.Ordinal, row[column]);
                    }
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (SqlCeException)
                    {
                        failed++;
                    }
                }
            }
            return failed;
        }

        private static bool TableExists(SqlCeConnection connection, string tableName)
        {
            try
            {
                Execute(connection, "SELECT 1 FROM [" + tableName + "] WHERE 1 = 0");
                return true;
            }
            catch (SqlCeException)
            {
                return false;
            }
        }

        private static void Execute(SqlCeConnection connection, string sql)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        private static string CreateTableStatement(SyncSchemaTable table)
        {
            var sql = new StringBuilder("CREATE TABLE [" + table.TableName + "] (");
            for (int i = 0; i < table.Columns.Count; i++)
            {
                var column = table.Columns[i];
                sql.Append(i == 0 ? "" : ", ").Append("[" + column.ColumnName + "] " + CompactType(column));
                if (column.AutoIncrement)
                {
                    sql.Append(" IDENTITY(1,1)");
                }
                sql.Append(column.AllowNull ? " NULL" : " NOT NULL");
                if (column.DefaultValue != null)
                {
                    sql.Append(" DEFAULT " + column.DefaultValue);
                }
            }
            if (table.PrimaryKey != null && table.PrimaryKey.Length > 0)
            {
                sql.Append(", CONSTRAINT [PK_" + table.TableName + "] PRIMARY KEY ([" + string.Join("], [", table.PrimaryKey) + "])");
            }
            return sql.Append(")").ToString();
        }

        /// <summary>
        /// The SQL Server Compact type for a server column: no varchar, char, text or
        /// smalldatetime there, and nvarchar stops at 4000 characters.
        /// </summary>
        private static string CompactType(SyncSchemaColumn column)
        {
            string type = (column.ProviderDataType ?? "nvarchar").ToLowerInvariant();
            switch (type)
            {
                case "varchar":
                case "nvarchar":
                    return column.MaxLength > 0 && column.MaxLength <= 4000 ? "nvarchar(" + column.MaxLength + ")" : "ntext";
                case "char":
                case "nchar":
                    return "nchar(" + Math.Max(column.MaxLength, 1) + ")";
                case "text":
                case "ntext":
                case "xml":
                    return "ntext";
                case "binary":
                case "varbinary":
                    return column.MaxLength > 0 && column.MaxLength <= 8000 ? type + "(" + column.MaxLength + ")" : "image";
                case "decimal":
                case "numeric":
                    return "numeric(" + column.NumericPrecision + ", " + column.NumericScale + ")";
                case "smalldatetime":
                case "date":
                    return "datetime";
                case "smallmoney":
                    return "money";
                case "timestamp":
                    return "rowversion";
                default:
                    return type;
            }
        }
    }
}
