/*
 * Sets up SQL Server statements for a Microsoft Sync Framework server adapter over dbo.InboxItem.
 * A row is just a Guid key, InboxItemID, and one Unicode text body. The constructor fills the
 * commands first and the table name second, and no other state is kept. Each write statement
 * reports its affected-row count in the output @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class InboxItemSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public InboxItemSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The SET comes straight after the INSERT, so @@rowcount still reflects it and gives 1
            // when the item was stored.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.InboxItem ([InboxItemID], [InboxItemData]) VALUES (@InboxItemID, @InboxItemData) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InboxItemID", global::System.Data.SqlDbType.UniqueIdentifier));
            // NText is large Unicode text of up to 2^30 − 1 characters, so the whole item body
            // travels as one parameter value.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InboxItemData", global::System.Data.SqlDbType.NText));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output lets the count assigned in SQL be read from the parameter afterwards.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Only InboxItemID is matched, so an id with no row leaves @sync_row_count at 0.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.InboxItem WHERE ([InboxItemID] = @InboxItemID) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InboxItemID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The body is the only column besides the key, so an update always replaces the whole
            // InboxItemData value.
            this.UpdateCommand.CommandText = @"UPDATE dbo.InboxItem SET [InboxItemData] = @InboxItemData WHERE ([InboxItemID] = @InboxItemID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InboxItemData", global::System.Data.SqlDbType.NText));
            // The key comes after the data parameter. Named binding makes that order irrelevant.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InboxItemID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            // The update's row count comes back through this parameter.
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // This is unfiltered, so each run reads every inbox item, including the full NText
            // bodies.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.InboxItem";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This is the table name without the schema prefix used in the SQL.
            this.TableName = "InboxItem";
        }
    }
}
