/*
 * Defines a Sync Framework server adapter for dbo.SuffixLookup, a lookup keyed by the integer
 * SuffixId. The constructor assigns insert, update and delete statements plus a select of the
 * whole table, then the table name. Each write statement ends by setting the output parameter
 * @sync_row_count from @@rowcount, so the runtime learns whether the row was applied.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class SuffixLookupSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public SuffixLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The SET right after the INSERT captures the insert's count, which is 1 for a single
            // new row.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SuffixLookup ([SuffixId], [Suffix]) VALUES (@SuffixId, @Suffix) S" +
                "ET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuffixId", System.Data.SqlDbType.Int));
            // No size is given for Suffix, so SqlClient sizes the parameter from the value it is
            // handed.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Suffix", System.Data.SqlDbType.VarChar));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The delete matches on SuffixId alone, so a missing id yields a count of 0.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.SuffixLookup WHERE ([SuffixId] = @SuffixId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuffixId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The update rewrites Suffix for a matching id without checking its previous value.
            this.UpdateCommand.CommandText = "UPDATE dbo.SuffixLookup SET [Suffix] = @Suffix WHERE ([SuffixId] = @SuffixId) SE" +
                "T @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Suffix", System.Data.SqlDbType.VarChar));
            // SqlClient binds these by name, so the key can be added after Suffix.
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuffixId", System.Data.SqlDbType.Int));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Every row is selected because there is no tracking filter.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SuffixLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // This name ties the adapter to the SuffixLookup table in the sync setup.
            this.TableName = "SuffixLookup";
        }
    }
}
