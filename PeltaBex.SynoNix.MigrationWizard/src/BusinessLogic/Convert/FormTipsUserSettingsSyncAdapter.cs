/*
 * Sets up the SQL Server statements that a Microsoft Sync Framework server adapter uses to write
 * rows to and read rows from dbo.FormTipsUserSettings. The FormId and UserId pair identifies a
 * row. The constructor fills the inherited command properties and then sets the table name; the
 * class keeps no state of its own. Each write statement ends by copying @@rowcount into the output
 * parameter @sync_row_count, so whoever runs it can tell whether a row was touched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class FormTipsUserSettingsSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public FormTipsUserSettingsSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// The attribute makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // SET runs straight after the INSERT, so @@rowcount still holds that statement's
            // count, which is 1 for the new row. Any statement placed between the two would reset
            // the count.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.FormTipsUserSettings ([FormId], [UserId], [display]) VALUES (@FormId, @UserId, @display) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Each parameter name is the column name with an @ prefix. SqlClient binds
            // text-command parameters by name, so the order they are added in need not follow the
            // VALUES list.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@display", global::System.Data.SqlDbType.Bit));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // The Output direction lets the caller read back the value the SQL assigns once the
            // command has run; no input value is needed.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Both key parts must match. For FormId A and UserId B only row (A, B) is deleted and
            // row (A, C) stays. If there is no (A, B) row, @sync_row_count ends as 0.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.FormTipsUserSettings WHERE ([FormId] = @FormId AND [UserId] = @UserId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Only display changes. The key pair selects the row and is never rewritten.
            this.UpdateCommand.CommandText = @"UPDATE dbo.FormTipsUserSettings SET [display] = @display WHERE ([FormId] = @FormId AND [UserId] = @UserId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@display", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // With no WHERE clause or anchor parameters, this reads the whole table on every run,
            // whether or not any rows changed.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.FormTipsUserSettings";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This is the bare name, without the dbo. schema the SQL uses, and it labels which
            // synchronized table these commands serve.
            this.TableName = "FormTipsUserSettings";
        }
    }
}
