// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization.Data.Server): the server
// provider and its per-table adapters, read through their own ADO.NET commands.
using System;
using System.Collections.ObjectModel;
using System.Data;
using Microsoft.Synchronization.Data;

namespace Microsoft.Synchronization.Data.Server
{
    public class SyncAdapter
    {
        public string TableName { get; set; }
        public IDbCommand InsertCommand { get; set; }
        public IDbCommand UpdateCommand { get; set; }
        public IDbCommand DeleteCommand { get; set; }
        public IDbCommand SelectIncrementalInsertsCommand { get; set; }
    }

    public class SyncAdapterCollection : Collection<SyncAdapter>
    {
        public SyncAdapter this[string tableName]
        {
            get
            {
                foreach (var adapter in this)
                {
                    if (string.Equals(adapter.TableName, tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        return adapter;
                    }
                }
                throw new ArgumentException("No sync adapter for table " + tableName + ".");
            }
        }
    }

    public class DbServerSyncProvider : ServerSyncProvider
    {
        private readonly SyncAdapterCollection _syncAdapters = new SyncAdapterCollection();

        public IDbConnection Connection { get; set; }

        public SyncAdapterCollection SyncAdapters
        {
            get { return _syncAdapters; }
        }

        /// <summary>
        /// This stub never runs this command, unlike the real provider, which uses it to get the
        /// new anchor for a sync.
        /// </summary>
        public IDbCommand SelectNewAnchorCommand { get; set; }

        /// <summary>
        /// Describes each table from the schema of its adapter's select command (columns, types,
        /// keys, identity). Opens and closes Connection itself.
        /// </summary>
        public override SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            var schema = new SyncSchema();
            foreach (var tableName in tableNames)
            {
                var table = new SyncSchemaTable { TableName = tableName };
                DataTable columns;
                using (var reader = ExecuteSelect(tableName, CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    columns = reader.GetSchemaTable();
                }
                Connection.Close();

                var keys = new Collection<string>();
                foreach (DataRow row in columns.Rows)
                {
                    var column = new SyncSchemaColumn
                    {
                        ColumnName = (string)row["ColumnName"],
                        DataType = (Type)row["DataType"],
                        ProviderDataType = columns.Columns.Contains("DataTypeName") ? row["DataTypeName"] as string : null,
                        MaxLength = row["ColumnSize"] is DBNull ? 0 : Convert.ToInt32(row["ColumnSize"]),
                        NumericPrecision = row["NumericPrecision"] is DBNull ? 0 : Convert.ToInt32(row["NumericPrecision"]),
                        NumericScale = row["NumericScale"] is DBNull ? 0 : Convert.ToInt32(row["NumericScale"]),
                        AllowNull = !(row["AllowDBNull"] is bool) || (bool)row["AllowDBNull"],
                        AutoIncrement = row["IsAutoIncrement"] is bool && (bool)row["IsAutoIncrement"]
                    };
                    table.Columns.Add(column);
                    if (row["IsKey"] is bool && (bool)row["IsKey"])
                    {
                        keys.Add(column.ColumnName);
                    }
                }
                table.PrimaryKey = new string[keys.Count];
                keys.CopyTo(table.PrimaryKey, 0);
                schema.Tables.Add(table);
            }
            return schema;
        }

        /// <summary>
        /// All rows of a table, read with its adapter's SelectIncrementalInsertsCommand.
        /// </summary>
        public DataTable SelectRows(string tableName)
        {
            var rows = new DataTable(tableName);
            using (var reader = ExecuteSelect(tableName, CommandBehavior.Default))
            {
                rows.Load(reader);
            }
            Connection.Close();
            return rows;
        }

        private IDataReader ExecuteSelect(string tableName, CommandBehavior behavior)
        {
            // The command runs with no sync parameters filled in, so it returns whatever it
            // selects unfiltered; the real provider supplies anchor values such as
            // @sync_last_received_anchor and @sync_new_received_anchor.
            var command = SyncAdapters[tableName].SelectIncrementalInsertsCommand;
            command.Connection = Connection;
            Connection.Open();
            return command.ExecuteReader(behavior);
        }
    }
}
