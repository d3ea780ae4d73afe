/*
 * Sets up insert, update, delete and read statements for dbo.FormTips_SYSTEM on a Microsoft Sync
 * Framework server adapter. A row is identified by the single Guid FormId and carries three text
 * columns. The constructor fills the inherited command properties before naming the table, and no
 * other state is kept. Every write statement reports its affected-row count through the output
 * parameter @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class FormTips_SYSTEMSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public FormTips_SYSTEMSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // All four columns are written in one statement. The trailing SET counts only this
            // INSERT, so a successful run yields 1.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.FormTips_SYSTEM ([FormId], [FormName], [FormDescription], [FormMessage]) VALUES (@FormId, @FormName, @FormDescription, @FormMessage) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            // The VarChar parameters have no Size, so SqlClient sizes each one from the string it
            // receives at run time.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormDescription", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormMessage", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Marking the parameter as Output lets the count set inside the SQL be read from the
            // parameter after execution.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The delete matches on FormId alone, so every row with that Guid is removed and
            // counted. When nothing matches, @sync_row_count is 0.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.FormTips_SYSTEM WHERE ([FormId] = @FormId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // All three text columns are overwritten together. A change to FormMessage alone still
            // sends FormName and FormDescription with whatever values the caller supplies for
            // them.
            this.UpdateCommand.CommandText = @"UPDATE dbo.FormTips_SYSTEM SET [FormName] = @FormName, [FormDescription] = @FormDescription, [FormMessage] = @FormMessage WHERE ([FormId] = @FormId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormDescription", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormMessage", global::System.Data.SqlDbType.VarChar));
            // The key is added last here but first in the insert. Binding is by name, so its
            // position has no effect on the result.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Without this direction the value assigned by SET @sync_row_count would not come back
            // to the caller.
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // This selects every row with no filter, so repeated runs return the full table each
            // time.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.FormTips_SYSTEM";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The name is given without the schema prefix the SQL statements use.
            this.TableName = "FormTips_SYSTEM";
        }
    }
}
