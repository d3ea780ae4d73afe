// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization.Data): tables, groups, options,
// schema description and the provider bases.
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Synchronization.Data
{
    public enum SyncDirection
    {
        DownloadOnly,
        UploadOnly,
        Bidirectional,
        Snapshot
    }

    public enum TableCreationOption
    {
        CreateNewTableOrFail,
        DropExistingOrCreateNewTable,
        TruncateExistingOrCreateNewTable,
        UploadExistingOrCreateNewTable,
        UseExistingTableOrFail
    }

    public class SyncGroup
    {
        public SyncGroup(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; set; }
    }

    public class SyncTable
    {
        public string TableName { get; set; }
        public SyncDirection SyncDirection { get; set; }
        public TableCreationOption CreationOption { get; set; }
        public SyncGroup SyncGroup { get; set; }
    }

    public class SyncConfiguration
    {
        private readonly Collection<SyncTable> _syncTables = new Collection<SyncTable>();

        public Collection<SyncTable> SyncTables
        {
            get { return _syncTables; }
        }
    }

    public class SyncSession
    {
    }

    public class SyncSchema
    {
        private readonly Collection<SyncSchemaTable> _tables = new Collection<SyncSchemaTable>();

        public Collection<SyncSchemaTable> Tables
        {
            get { return _tables; }
        }
    }

    public class SyncSchemaTable
    {
        private readonly Collection<SyncSchemaColumn> _columns = new Collection<SyncSchemaColumn>();

        public string TableName { get; set; }

        public Collection<SyncSchemaColumn> Columns
        {
            get { return _columns; }
        }

        public string[] PrimaryKey { get; set; }
    }

    public class SyncSchemaColumn
    {
        public string ColumnName { get; set; }
        public Type DataType { get; set; }
        /// <summary>The server's type name, e.g. "varchar" or "uniqueidentifier".</summary>
        public string ProviderDataType { get; set; }
        public int MaxLength { get; set; }
        public int NumericPrecision { get; set; }
        public int NumericScale { get; set; }
        public bool AllowNull { get; set; }
        public bool AutoIncrement { get; set; }
        /// <summary>The default as SQL text, e.g. "(getdate())"; null when none.</summary>
        public string DefaultValue { get; set; }
    }

    public abstract class ServerSyncProvider
    {
        public abstract SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession);
    }

    public abstract class ClientSyncProvider
    {
        /// <summary>
        /// Makes the table on the client as the creation option says.
        /// </summary>
        public abstract void CreateSchema(SyncSchemaTable table, TableCreationOption creationOption);

        /// <summary>
        /// Inserts the rows into the client table; returns how many of them failed.
        /// </summary>
        public abstract int ApplyRows(string tableName, DataTable rows);
    }
}
