/*
 * Lets the synchronization runtime insert, update, delete and read rows of dbo.PurposeNameLookup
 * on a SQL Server peer. The constructor builds the four commands and then sets the table name,
 * after which the adapter needs nothing more. Each write reports its affected-row count through
 * @sync_row_count, and every statement finds rows by the integer PurposeNameId.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{


    public class PurposeNameLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// The instance is ready to use once the constructor returns, because both helpers only set
        /// properties.
        /// </summary>
        public PurposeNameLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// DebuggerNonUserCode causes the debugger to step over this method under the
        /// user-code-only setting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The id is written as supplied in the row, so keys stay the same on every peer that
            // receives this insert.
            this.InsertCommand.CommandText = "INSERT INTO dbo.PurposeNameLookup ([PurposeNameId], [PurposeName]) VALUES (@Purpo" +
                "seNameId, @PurposeName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@PurposeNameId", System.Data.SqlDbType.Int));
            // Without a Size, the parameter length follows each value, so an empty name is sent as
            // an empty string.
            this.InsertCommand.Parameters.Add(new SqlParameter("@PurposeName", System.Data.SqlDbType.VarChar));
            // An output parameter, so its value comes back to the runtime after the statement
            // finishes; the statement sets it to the number of rows the insert changed.
            SqlParameter parameter56 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter56.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter56);
            this.DeleteCommand = new SqlCommand();
            // The delete is keyed on PurposeNameId alone; a missing id gives a count of 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.PurposeNameLookup WHERE ([PurposeNameId] = @PurposeNameId) SET @" +
                "sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@PurposeNameId", System.Data.SqlDbType.Int));
            SqlParameter parameter57 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter57.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter57);
            this.UpdateCommand = new SqlCommand();
            // The update changes the name text only; a row whose id is not found is left
            // untouched, and the statement reports 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.PurposeNameLookup SET [PurposeName] = @PurposeName WHERE ([PurposeNam" +
                "eId] = @PurposeNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PurposeName", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PurposeNameId", System.Data.SqlDbType.Int));
            SqlParameter parameter58 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter58.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter58);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no anchor parameter, so this command returns the full table each time.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.PurposeNameLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "PurposeNameLookup";
        }
    }
}
