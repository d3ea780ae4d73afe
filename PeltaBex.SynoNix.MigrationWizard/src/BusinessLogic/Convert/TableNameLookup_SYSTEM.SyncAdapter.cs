/*
 * Sets up a Sync Framework server adapter for dbo.TableNameLookup_SYSTEM, keyed by a TinyInt
 * TableNameId. The constructor builds insert, update and delete statements plus a select of the
 * whole table, then assigns the adapter's table name. Each write statement puts @@rowcount into
 * the output parameter @sync_row_count, so the sync runtime sees how many rows were affected.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class TableNameLookup_SYSTEMSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public TableNameLookup_SYSTEMSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The column [TableName] here is table data and is unrelated to the adapter's
            // TableName property.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.TableNameLookup_SYSTEM ([TableNameId], [TableName]) VALUES (@TableNameId, @TableName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            // As a TinyInt key, TableNameId allows only 0 through 255, so at most 256 distinct ids
            // can exist.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableNameId", System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableName", System.Data.SqlDbType.VarChar));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The delete matches on TableNameId alone, so an id with no row leaves @sync_row_count
            // at 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.TableNameLookup_SYSTEM WHERE ([TableNameId] = @TableNameId) SET " +
                "@sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableNameId", System.Data.SqlDbType.TinyInt));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Only the stored name changes. For example, updating TableNameId 4 rewrites its name
            // without checking the old text.
            this.UpdateCommand.CommandText = "UPDATE dbo.TableNameLookup_SYSTEM SET [TableName] = @TableName WHERE ([TableName" +
                "Id] = @TableNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableName", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableNameId", System.Data.SqlDbType.TinyInt));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // With no change-tracking filter, each enumeration of inserts returns every row.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TableNameLookup_SYSTEM";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // This is the adapter property that names the synchronized table, distinct from the
            // column of the same name.
            this.TableName = "TableNameLookup_SYSTEM";
        }
    }
}
