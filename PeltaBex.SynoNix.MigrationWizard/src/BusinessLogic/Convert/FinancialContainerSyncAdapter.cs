/*
 * Describes, for a Microsoft Sync Framework run, how rows of dbo.FinancialContainer are written
 * and read. The constructor builds insert, update and delete statements that each apply one row
 * change, and a select that supplies rows. It then sets the table name the adapter answers to.
 * Each write statement ends by copying @@rowcount into the output parameter @sync_row_count, which
 * the sync runtime reads to learn whether the change reached a row. Parameter names are the column
 * names with an @ prefix, one for every column the statement uses. The commands carry no
 * connection or transaction, so whoever executes them supplies both.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Has no fields of its own. InsertCommand, UpdateCommand, DeleteCommand,
    /// SelectIncrementalInsertsCommand and TableName, all inherited from SyncAdapter, are set once
    /// in the constructor and left to the caller afterwards.
    /// </summary>
    public class FinancialContainerSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// Both steps run here so the adapter is complete as soon as it exists. They set different
        /// properties, so swapping the two calls yields the same object.
        /// </summary>
        public FinancialContainerSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// The attribute makes the debugger step over this long setup; it changes nothing at run
        /// time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Lists all eighteen columns, the key FinancialContainerId included, so an inserted
            // row keeps the source's Guid. SET @sync_row_count = @@rowcount runs in the same
            // batch, so after a one-row insert the output holds 1.
            this.InsertCommand.CommandText = "INSERT INTO dbo.FinancialContainer ([FinancialContainerId], [UserId], [UserProfi" +
                "leId], [Deleted], [ProjectNameId], [ClientNameId], [LocationNameId], [PurposeNam" +
                "eId], [StartPeriod], [EndPeriod], [DateSubmitted], [LastTimeViewed], [ERName], [" +
                "ColumnComments], [CabinetNameId], [DrawerNameId], [DateCreated], [DateModified])" +
                " VALUES (@FinancialContainerId, @UserId, @UserProfileId, @Deleted, @ProjectNameI" +
                "d, @ClientNameId, @LocationNameId, @PurposeNameId, @StartPeriod, @EndPeriod, @Da" +
                "teSubmitted, @LastTimeViewed, @ERName, @ColumnComments, @CabinetNameId, @DrawerN" +
                "ameId, @DateCreated, @DateModified) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // One parameter per column in VALUES order. SqlClient matches them to the text by
            // name, so the order only helps reading. UniqueIdentifier carries a Guid, Bit a bool,
            // Int a 32-bit integer and DateTime the SQL datetime type.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialContainerId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserProfileId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PurposeNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StartPeriod", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@EndPeriod", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateSubmitted", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastTimeViewed", global::System.Data.SqlDbType.DateTime));
            // No Size is set on the VarChar parameters, so SqlClient takes the length from each
            // value when the command runs.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ERName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CabinetNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DrawerNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // Declared as output because the statement assigns it rather than reading it. A 0
            // after execution tells the runtime the insert wrote no row.
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            // Matches on the key alone and checks no other column, so a row edited at the target
            // is deleted all the same. An id that is absent deletes nothing and leaves
            // @sync_row_count at 0.
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = "DELETE FROM dbo.FinancialContainer WHERE ([FinancialContainerId] = @FinancialCon" +
                "tainerId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialContainerId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            // Sets all seventeen non-key columns from the incoming row and finds the row by
            // FinancialContainerId. That key is not in the SET list, so an update never changes a
            // row's key. If no row has that id, nothing changes and @sync_row_count comes back 0,
            // which is how a missing row shows.
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = "UPDATE dbo.FinancialContainer SET [UserId] = @UserId, [UserProfileId] = @UserPro" +
                "fileId, [Deleted] = @Deleted, [ProjectNameId] = @ProjectNameId, [ClientNameId] =" +
                " @ClientNameId, [LocationNameId] = @LocationNameId, [PurposeNameId] = @PurposeNa" +
                "meId, [StartPeriod] = @StartPeriod, [EndPeriod] = @EndPeriod, [DateSubmitted] = " +
                "@DateSubmitted, [LastTimeViewed] = @LastTimeViewed, [ERName] = @ERName, [ColumnC" +
                "omments] = @ColumnComments, [CabinetNameId] = @CabinetNameId, [DrawerNameId] = @" +
                "DrawerNameId, [DateCreated] = @DateCreated, [DateModified] = @DateModified WHERE" +
                " ([FinancialContainerId] = @FinancialContainerId) SET @sync_row_count = @@rowcou" +
                "nt";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserProfileId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PurposeNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StartPeriod", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@EndPeriod", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateSubmitted", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastTimeViewed", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ERName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CabinetNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DrawerNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // The key parameter is added after the SET values, matching where it appears in the
            // WHERE clause. Without it the command fails because @FinancialContainerId is
            // undeclared.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialContainerId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            // Has no WHERE clause and no anchor parameters, so every run returns every row of the
            // table. All of those rows are offered as inserts, not only rows added since an
            // earlier sync.
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // SELECT * ties the result to the table's current columns, so a column added to the
            // table appears here even though no insert or update parameter exists for it.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.FinancialContainer";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The sync matches the adapter to its table through this name, which omits the dbo
            // schema that the SQL statements use.
            this.TableName = "FinancialContainer";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
