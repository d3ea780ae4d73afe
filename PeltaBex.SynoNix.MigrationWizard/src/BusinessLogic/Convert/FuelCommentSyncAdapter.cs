/*
 * Prepares SQL Server statements that let a Microsoft Sync Framework server adapter insert,
 * update, delete and read rows of dbo.FuelComment. A row is keyed by the Guid FuelCommentId and
 * holds a LineItemId link, three decimal amounts and a free-text Other column. The constructor
 * assigns all commands first and then the table name, and the two steps touch separate properties.
 * Each write statement sets the output @sync_row_count from @@rowcount, so the executor learns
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
    public class FuelCommentSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public FuelCommentSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The SET must follow the INSERT directly. @@rowcount reflects only the last
            // statement, so here it is 1 when the row was added.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.FuelComment ([FuelCommentId], [LineItemId], [RatePerMile], [TotalMiles], [Other], [OtherCharges]) VALUES (@FuelCommentId, @LineItemId, @RatePerMile, @TotalMiles, @Other, @OtherCharges) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The parameter names mirror the column names with an @ prefix. This naming is what
            // lets a row's values be matched to them.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FuelCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            // RatePerMile, TotalMiles and OtherCharges are sent with no Precision or Scale set, so
            // SqlClient derives both from each value it is given.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RatePerMile", global::System.Data.SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TotalMiles", global::System.Data.SqlDbType.Decimal));
            // Other is VarChar with no Size, so its length comes from the assigned string.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherCharges", global::System.Data.SqlDbType.Decimal));
            global::System.Data.SqlClient.SqlParameter insert_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // The Output direction makes SqlClient copy the count back into this parameter after
            // the batch runs.
            insert_param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insert_param);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Only FuelCommentId is matched, so a delete for an id with no row leaves
            // @sync_row_count at 0, while an existing id gives 1.
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.FuelComment WHERE ([FuelCommentId] = @FuelCommentId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FuelCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter delete_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(delete_param);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Every non-key column is rewritten, LineItemId included, so an update can move a
            // comment onto a different line item. Only FuelCommentId stays fixed.
            this.UpdateCommand.CommandText = @"UPDATE dbo.FuelComment SET [LineItemId] = @LineItemId, [RatePerMile] = @RatePerMile, [TotalMiles] = @TotalMiles, [Other] = @Other, [OtherCharges] = @OtherCharges WHERE ([FuelCommentId] = @FuelCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RatePerMile", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TotalMiles", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherCharges", global::System.Data.SqlDbType.Decimal));
            // The key is added after the SET values. SqlClient matches parameters by name, so this
            // order does not matter.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FuelCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter update_param = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_param.Direction = global::System.Data.ParameterDirection.Output;
            // The update needs this output parameter as well, or its row count could not be read.
            this.UpdateCommand.Parameters.Add(update_param);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // This has no WHERE clause, so each run returns every FuelComment row, not only
            // changed ones.
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.FuelComment";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The table name is stored without the dbo. prefix that appears in the SQL.
            this.TableName = "FuelComment";
        }
    }
}
