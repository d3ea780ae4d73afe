/*
 * Supplies the synchronization runtime with SQL Server commands for dbo.QuickenAccountLookup:
 * insert, delete and update statements that report their affected-row count through
 * @sync_row_count, and a select that reads the table. The constructor builds these commands and
 * then sets the table name. All of them find rows by the integer QuickenAccountId.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{

    
    public class QuickenAccountLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Nothing else needs to run after construction, because both initializers only assign the
        /// adapter's own properties.
        /// </summary>
        public QuickenAccountLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// The debugger steps over this method when it is set to debug only user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The key and the account text are both taken from the incoming row.
            this.InsertCommand.CommandText = "INSERT INTO dbo.QuickenAccountLookup ([QuickenAccountId], [QuickenAccount]) VALU" +
                "ES (@QuickenAccountId, @QuickenAccount) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@QuickenAccountId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@QuickenAccount", System.Data.SqlDbType.VarChar));
            // This output receives @@rowcount from the insert; for example, an insert that adds
            // one row returns 1, and the runtime reads that value.
            SqlParameter parameter38 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter38.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter38);
            this.DeleteCommand = new SqlCommand();
            // The two literal pieces split the parameter name @QuickenAccountId and are joined
            // into one statement at compile time.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.QuickenAccountLookup WHERE ([QuickenAccountId] = @QuickenAccount" +
                "Id) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@QuickenAccountId", System.Data.SqlDbType.Int));
            SqlParameter parameter39 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter39.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter39);
            this.UpdateCommand = new SqlCommand();
            // The update rewrites the account text only; QuickenAccountId is used to find the row
            // and is never changed here.
            this.UpdateCommand.CommandText = "UPDATE dbo.QuickenAccountLookup SET [QuickenAccount] = @QuickenAccount WHERE ([" +
                "QuickenAccountId] = @QuickenAccountId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@QuickenAccount", System.Data.SqlDbType.VarChar));
            // Binding is by name, so the key parameter being added second does not matter.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@QuickenAccountId", System.Data.SqlDbType.Int));
            SqlParameter parameter40 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter40.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter40);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no filter, so each read returns every account row.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.QuickenAccountLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "QuickenAccountLookup";
        }
    }
}
