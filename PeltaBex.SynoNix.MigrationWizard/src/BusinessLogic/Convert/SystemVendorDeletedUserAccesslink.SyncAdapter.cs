/*
 * Configures a Sync Framework server adapter for dbo.SystemVendorDeletedUserAccesslink, a
 * two-column table whose rows are identified by the pair VendorNameId and UserId. The constructor
 * assigns only insert and delete statements plus a select of every row, then sets the table name.
 * Both write statements report their affected-row count through @sync_row_count.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class SystemVendorDeletedUserAccesslinkSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public SystemVendorDeletedUserAccesslinkSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The trailing SET stores the insert's @@rowcount before anything can reset it.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SystemVendorDeletedUserAccesslink ([VendorNameId], [UserId]) VALU" +
                "ES (@VendorNameId, @UserId) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Both columns must match for a row to be deleted. Vendor 3 with a different user is
            // left untouched, and a pair that is not present reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.SystemVendorDeletedUserAccesslink WHERE ([VendorNameId] = @Vendor" +
                "NameId AND [UserId] = @UserId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            // No UpdateCommand is assigned. The select has no filter, so every row comes back as
            // an insert.
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SystemVendorDeletedUserAccesslink";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "SystemVendorDeletedUserAccesslink";
        }
    }
}
