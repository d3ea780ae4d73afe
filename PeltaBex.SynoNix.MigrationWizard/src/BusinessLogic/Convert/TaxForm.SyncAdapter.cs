/*
 * Builds a Sync Framework server adapter for dbo.TaxForm, keyed by the integer TaxFormId with name
 * and description columns. The constructor creates insert, update and delete statements with typed
 * parameters, a select of every row, and then the table name. Each write statement finishes by
 * copying @@rowcount into the @sync_row_count output parameter, which is how the sync runtime
 * learns whether the row was applied. No connection is set on these commands.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class TaxFormSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public TaxFormSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = "INSERT INTO dbo.TaxForm ([TaxFormId], [TaxFormName], [TaxFormDescription]) VALUES" +
                " (@TaxFormId, @TaxFormName, @TaxFormDescription) SET @sync_row_count = @@rowcou" +
                "nt";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormName", System.Data.SqlDbType.VarChar));
            // Neither VarChar parameter has a size, so SqlClient infers the size from each value
            // it receives.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormDescription", System.Data.SqlDbType.VarChar));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Only TaxFormId is matched, so deleting a form id that is not stored reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxForm WHERE ([TaxFormId] = @TaxFormId) SET @sync_row_count = @@" +
                "rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Name and description are overwritten together whenever the id matches. An update for
            // id 12 with no such row reports 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.TaxForm SET [TaxFormName] = @TaxFormName, [TaxFormDescription] = @TaxF" +
                "ormDescription WHERE ([TaxFormId] = @TaxFormId) SET @sync_row_count = @@rowcount" +
                "";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormName", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormDescription", System.Data.SqlDbType.VarChar));
            // SqlClient binds these by name, so the key can follow the data columns.
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TaxFormId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // There is no change filter, so the full table is offered as inserts on each
            // enumeration.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxForm";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // This name links the adapter to the TaxForm table in the sync configuration.
            this.TableName = "TaxForm";
        }
    }
}
