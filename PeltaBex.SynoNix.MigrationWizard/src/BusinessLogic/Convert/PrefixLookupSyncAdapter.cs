/*
 * Holds the SQL Server commands the synchronization runtime uses to apply and read changes for
 * dbo.PrefixLookup. The constructor creates the insert, delete, update and select commands and
 * then sets the table name. Each of the three write statements reports its affected-row count
 * through the output parameter @sync_row_count, and all of them find rows by PrefixID.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{

    
    public class PrefixLookupSyncAdapter : SyncAdapter
    {
        /// <summary>
        /// The two initializers only assign properties and do not depend on each other, so the
        /// order of the calls does not change the result.
        /// </summary>
        public PrefixLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// Marked so that the debugger steps over this method when debugging only user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // Both columns come from the incoming row, including the integer key PrefixID.
            this.InsertCommand.CommandText = "INSERT INTO dbo.PrefixLookup ([PrefixID], [Prefix]) VALUES (@PrefixID, @Prefix) " +
                "SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@PrefixID", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Prefix", System.Data.SqlDbType.VarChar));
            // The SET captures @@rowcount from the INSERT just before it; the runtime reads the
            // value to see whether the row was written.
            SqlParameter parameter176 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter176.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter176);
            this.DeleteCommand = new SqlCommand();
            // The delete finds the row by PrefixID only; if that id is not in the table, no row is
            // removed and the count is 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.PrefixLookup WHERE ([PrefixID] = @PrefixID) SET @sync_row_count" +
                " = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@PrefixID", System.Data.SqlDbType.Int));
            SqlParameter parameter177 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter177.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter177);
            this.UpdateCommand = new SqlCommand();
            // The string literal is split partway through the keyword SET, and the two parts join
            // back into one statement.
            this.UpdateCommand.CommandText = "UPDATE dbo.PrefixLookup SET [Prefix] = @Prefix WHERE ([PrefixID] = @PrefixID) SE" +
                "T @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Prefix", System.Data.SqlDbType.VarChar));
            // Parameters are bound by name, so PrefixID being listed after Prefix has no effect on
            // which placeholder gets which value.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PrefixID", System.Data.SqlDbType.Int));
            SqlParameter parameter178 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter178.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter178);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // With no WHERE clause, every request reads all rows of the table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.PrefixLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "PrefixLookup";
        }
    }
}
