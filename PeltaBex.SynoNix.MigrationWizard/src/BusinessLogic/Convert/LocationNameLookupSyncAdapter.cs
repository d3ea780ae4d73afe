/*
 * Builds SQL Server statements through which a Microsoft Sync Framework server adapter writes and
 * reads dbo.LocationNameLookup. A row pairs an integer LocationNameId with a text name. The
 * constructor assigns the commands before setting the table name, and it keeps no other state.
 * Each write statement copies @@rowcount into the output @sync_row_count so the executor can see
 * whether the row was applied.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class LocationNameLookupSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public LocationNameLookupSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // LocationNameId is passed in explicitly, so the insert writes the id supplied by the
            // caller instead of creating one.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.LocationNameLookup ([LocationNameId], [LocationName]) VALUES (@LocationNameId, @LocationName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Unlike the Guid keys used elsewhere, this key is an Int, so it ranges from
            // -2,147,483,648 to 2,147,483,647.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationNameId", global::System.Data.SqlDbType.Int));
            // LocationName is VarChar with no Size, so SqlClient takes the length from each
            // string.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationName", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // The Output direction returns the value that SET assigns after the INSERT.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The delete matches on the integer id alone. Deleting id 7 when no row 7 exists sets
            // @sync_row_count to 0.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.LocationNameLookup WHERE ([LocationNameId] = @LocationNameId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationNameId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Only the name changes; the id stays fixed as the lookup key.
            this.UpdateCommand.CommandText = @"UPDATE dbo.LocationNameLookup SET [LocationName] = @LocationName WHERE ([LocationNameId] = @LocationNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationName", global::System.Data.SqlDbType.VarChar));
            // The id is added last. Parameters bind by name, so this order does not matter.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationNameId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            // This parameter carries the update's row count back to the caller.
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // There is no WHERE clause, so every lookup row is returned on each run.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.LocationNameLookup";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The name is stored without the dbo. schema that the statements include.
            this.TableName = "LocationNameLookup";
        }
    }
}
