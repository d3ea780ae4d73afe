/*
 * Defines SQL Server insert, update, delete and read commands for dbo.GridDescriptor on a
 * Microsoft Sync Framework server adapter. Each row is keyed by the Guid GridDescriptorId. It
 * stores a descriptor and its type, the owning UserId and GroupId, and column width, order and
 * visibility settings. The constructor builds the commands and then names the table, and the class
 * keeps no fields of its own. Every write statement hands @@rowcount back through the output
 * @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    public class GridDescriptorSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public GridDescriptorSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // All eight columns are written in one statement. The trailing SET reads @@rowcount
            // immediately, so it reports 1 for the added row.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.GridDescriptor ([GridDescriptorId], [DescriptorId], [DescriptorTypeId], [UserId], [GroupId], [ColumnWidth], [ColumnOrder], [IsVisible]) VALUES (@GridDescriptorId, @DescriptorId, @DescriptorTypeId, @UserId, @GroupId, @ColumnWidth, @ColumnOrder, @IsVisible) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GridDescriptorId", global::System.Data.SqlDbType.UniqueIdentifier));
            // DescriptorId is SmallInt, which allows -32,768 to 32,767.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            // DescriptorTypeId is TinyInt, so only 0 to 255 is allowed and negative values do not
            // fit.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorTypeId", global::System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GroupId", global::System.Data.SqlDbType.UniqueIdentifier));
            // ColumnWidth and ColumnOrder are SmallInt, so a width of 40,000, for example, exceeds
            // the 32,767 ceiling.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnWidth", global::System.Data.SqlDbType.SmallInt));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnOrder", global::System.Data.SqlDbType.SmallInt));
            // IsVisible is a Bit and carries a .NET bool.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsVisible", global::System.Data.SqlDbType.Bit));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // The Output direction returns the count the SQL assigns; the parameter needs no
            // input.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The delete matches on GridDescriptorId only. UserId and GroupId play no part in
            // choosing the row.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.GridDescriptor WHERE ([GridDescriptorId] = @GridDescriptorId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GridDescriptorId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Seven columns are replaced, including UserId and GroupId, so an update can reassign
            // a descriptor row to another user or group. Only GridDescriptorId is kept.
            this.UpdateCommand.CommandText = @"UPDATE dbo.GridDescriptor SET [DescriptorId] = @DescriptorId, [DescriptorTypeId] = @DescriptorTypeId, [UserId] = @UserId, [GroupId] = @GroupId, [ColumnWidth] = @ColumnWidth, [ColumnOrder] = @ColumnOrder, [IsVisible] = @IsVisible WHERE ([GridDescriptorId] = @GridDescriptorId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            // The types here match the insert exactly. If only one command's types were changed,
            // the same row could be sent differently on insert and update.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DescriptorTypeId", global::System.Data.SqlDbType.TinyInt));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GroupId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnWidth", global::System.Data.SqlDbType.SmallInt));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnOrder", global::System.Data.SqlDbType.SmallInt));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsVisible", global::System.Data.SqlDbType.Bit));
            // The key is added last. SqlClient binds by name, so the position in the collection
            // does not matter.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GridDescriptorId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            // Without this output parameter the update's row count would not be available to the
            // caller.
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // No WHERE clause is used, so all grid descriptor rows come back on every read.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.GridDescriptor";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The name is set without the dbo. schema that the statements use.
            this.TableName = "GridDescriptor";
        }
    }
}
