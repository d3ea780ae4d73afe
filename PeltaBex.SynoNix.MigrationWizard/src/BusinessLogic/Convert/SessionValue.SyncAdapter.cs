/*
 * Builds a Sync Framework server adapter for dbo.SessionValue. The constructor sets parameterized
 * insert, update and delete statements keyed on SessionValueId, then a select over the whole
 * table, then the table name. Each write statement copies @@rowcount into the @sync_row_count
 * output parameter so the sync runtime can see how many rows were applied. No connection is set on
 * any command here.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class SessionValueSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public SessionValueSyncAdapter()
        {
            // Both setup steps run in the constructor, so the adapter is fully configured as soon
            // as construction returns.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The SET has to follow the INSERT directly, because @@rowcount only reflects the
            // statement just before it.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SessionValue ([SessionValueId], [DocumentTypeId], [Description]) VALUES" +
                " (@SessionValueId, @DocumentTypeId, @Description) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionValueId", System.Data.SqlDbType.Int));
            // TinyInt limits DocumentTypeId to 0 through 255, so a value such as 300 cannot be
            // sent.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
            // No size is given, so SqlClient infers the size from each Description value.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.VarChar));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The delete matches only on SessionValueId, so a key that is not in the table leaves
            // @sync_row_count at 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.SessionValue WHERE ([SessionValueId] = @SessionValueId) SET @sync_" +
                "row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionValueId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The update overwrites both columns without comparing their old values. Updating
            // SessionValueId 7 when no row 7 exists reports 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.SessionValue SET [DocumentTypeId] = @DocumentTypeId, [Description] = @D" +
                "escription WHERE ([SessionValueId] = @SessionValueId) SET @sync_row_count = @@ro" +
                "wcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionValueId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // There is no change-tracking filter, so every enumeration of inserts returns the
            // whole table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SessionValue";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "SessionValue";
        }
    }
}
