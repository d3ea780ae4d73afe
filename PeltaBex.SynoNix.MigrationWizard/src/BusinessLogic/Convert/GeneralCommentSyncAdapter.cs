/*
 * Holds the SQL Server statements a Microsoft Sync Framework server adapter uses for
 * dbo.GeneralComment. A row is keyed by the Guid GeneralCommentId and links to a line item, with a
 * text column and a small-integer descriptor. The constructor sets the four inherited commands,
 * then the table name, and nothing else is stored. Each write statement puts its @@rowcount into
 * the output @sync_row_count so a caller can see whether the row was touched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class GeneralCommentSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public GeneralCommentSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The trailing SET reads @@rowcount right after the INSERT, giving 1 for a successful
            // add.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.GeneralComment ([GeneralCommentId], [LineItemId], [Other], [DescriptorId]) VALUES (@GeneralCommentId, @LineItemId, @Other, @DescriptorId) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GeneralCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            // DescriptorId is SmallInt, so only values from -32,768 to 32,767 fit. A value outside
            // that range cannot be sent as this type.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // As Output, this parameter needs no value going in and holds the SQL-assigned count
            // afterwards.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The delete matches on GeneralCommentId alone, so a missing id yields @sync_row_count
            // = 0 rather than an error.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.GeneralComment WHERE ([GeneralCommentId] = @GeneralCommentId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GeneralCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // LineItemId, Other and DescriptorId are all replaced at once, so the caller must
            // supply each of them, even those that did not change.
            this.UpdateCommand.CommandText = @"UPDATE dbo.GeneralComment SET [LineItemId] = @LineItemId, [Other] = @Other, [DescriptorId] = @DescriptorId WHERE ([GeneralCommentId] = @GeneralCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            // This uses the same SmallInt range as the insert, so a descriptor value has to fit
            // both commands.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            // The key parameter comes last here and second in the insert. Because binding is by
            // name, its position has no effect.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GeneralCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            // The row count comes back through this parameter after the update runs.
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // With no filter, this returns the entire GeneralComment table on every call.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.GeneralComment";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This is the plain table name without the schema prefix.
            this.TableName = "GeneralComment";
        }
    }
}
