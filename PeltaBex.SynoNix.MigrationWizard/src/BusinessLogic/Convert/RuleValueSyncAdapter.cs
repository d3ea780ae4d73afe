/*
 * Defines how the synchronization runtime applies and reads rows of dbo.RuleValue on a SQL Server
 * peer. The constructor builds the insert, delete, update and select commands, then sets the table
 * name. The three write statements each pass their affected-row count back in @sync_row_count, and
 * each finds rows by the integer RuleValueId alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{

    
    public class RuleValueSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Each helper only assigns properties, so the adapter is complete once the constructor
        /// returns.
        /// </summary>
        public RuleValueSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }


        /// <summary>
        /// With DebuggerNonUserCode, the debugger steps over this method when debugging only user
        /// code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // Both columns are written from the incoming row, so RuleValueId keeps the value it
            // had at the source.
            this.InsertCommand.CommandText = "INSERT INTO dbo.RuleValue ([RuleValueId], [Description]) VALUES (@RuleValueId, @D" +
                "escription) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@RuleValueId", System.Data.SqlDbType.Int));
            // No Size is set on this VarChar, so SqlClient sizes it from each value it is given.
            this.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.VarChar));
            // The SET that follows the insert fills this parameter, and the runtime reads it once
            // the command has run.
            SqlParameter parameter8 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter8.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter8);
            this.DeleteCommand = new SqlCommand();
            // Only the key is matched, so a delete for an id that is not present has no effect and
            // reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.RuleValue WHERE ([RuleValueId] = @RuleValueId) SET @sync_row_cou" +
                "nt = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@RuleValueId", System.Data.SqlDbType.Int));
            SqlParameter parameter9 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter9.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter9);
            this.UpdateCommand = new SqlCommand();
            // Only Description is changed; the key in the WHERE clause decides which single row is
            // updated.
            this.UpdateCommand.CommandText = "UPDATE dbo.RuleValue SET [Description] = @Description WHERE ([RuleValueId] = @Rul" +
                "eValueId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@RuleValueId", System.Data.SqlDbType.Int));
            SqlParameter parameter10 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter10.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter10);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // The plain SELECT has no anchor, so the table is read in full each time.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.RuleValue";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "RuleValue";
        }
    }
}
