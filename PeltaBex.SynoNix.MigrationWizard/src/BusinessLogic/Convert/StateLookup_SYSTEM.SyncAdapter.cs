/*
 * Sets up a Sync Framework server adapter for dbo.StateLookup_SYSTEM, a two-column table keyed by
 * the integer StateId. The constructor builds insert, update and delete statements plus a select
 * of all rows, then records the table name. Each write reports its affected-row count through the
 * @sync_row_count output parameter, which is set from @@rowcount right after the statement runs.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class StateLookup_SYSTEMSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public StateLookup_SYSTEMSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The trailing SET copies the insert's row count into the output parameter before any
            // other statement can reset @@rowcount.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.StateLookup_SYSTEM ([StateId], [State]) VALUES (@StateId, @State) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.VarChar));
            // An Output direction lets the value assigned in SQL be read back on the parameter
            // after execution.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The delete is keyed on StateId alone, so deleting a StateId that is not present
            // reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.StateLookup_SYSTEM WHERE ([StateId] = @StateId) SET @sync_row_cou" +
                "nt = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Only State changes. For example, an update to StateId 5 with no such row gives
            // @sync_row_count 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.StateLookup_SYSTEM SET [State] = @State WHERE ([StateId] = @StateId) S" +
                "ET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // With no change filter, the whole lookup table is returned each time inserts are
            // enumerated.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.StateLookup_SYSTEM";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // This is the name under which the sync configuration refers to this adapter's table.
            this.TableName = "StateLookup_SYSTEM";
        }
    }
}
