/*
 * Gives the synchronization runtime the SQL it needs to copy dbo.PhoneTypeLookup between SQL
 * Server peers. The constructor builds the insert, delete, update and select commands and then
 * names the table. Each write passes back the number of rows it touched in @sync_row_count, and
 * PhoneTypeId is the only column used to find rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{


    public class PhoneTypeLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Construction alone configures the adapter; after it returns, the commands and table name
        /// are all set.
        /// </summary>
        public PhoneTypeLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// The attribute tells the debugger to step over this method when only user code is being
        /// debugged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The caller supplies the integer key, so the statement does not depend on an identity
            // column to assign one.
            this.InsertCommand.CommandText = "INSERT INTO dbo.PhoneTypeLookup ([PhoneTypeId], [PhoneType]) VALUES (@PhoneTypeId" +
                ", @PhoneType) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@PhoneTypeId", System.Data.SqlDbType.Int));
            // No Size is given, so SqlClient takes the length from each value, and names of
            // different lengths are sent as they are.
            this.InsertCommand.Parameters.Add(new SqlParameter("@PhoneType", System.Data.SqlDbType.VarChar));
            // After the insert, the runtime checks this output; a 1 means the row was added.
            SqlParameter parameter14 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter14.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter14);
            this.DeleteCommand = new SqlCommand();
            // A delete for a PhoneTypeId that is not in the table removes nothing and reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.PhoneTypeLookup WHERE ([PhoneTypeId] = @PhoneTypeId) SET @sync_r" +
                "ow_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@PhoneTypeId", System.Data.SqlDbType.Int));
            SqlParameter parameter15 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter15.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter15);
            this.UpdateCommand = new SqlCommand();
            // Only the PhoneType text can change; the id is used only to find the row.
            this.UpdateCommand.CommandText = @"UPDATE dbo.PhoneTypeLookup SET [PhoneType] = @PhoneType WHERE ([PhoneTypeId] = @PhoneTypeId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PhoneType", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PhoneTypeId", System.Data.SqlDbType.Int));
            SqlParameter parameter16 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter16.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter16);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no filter or anchor, so every request returns the whole lookup table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.PhoneTypeLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "PhoneTypeLookup";
        }
    }
}
