/*
 * Defines the SQL Server commands a Sync Framework server provider uses to write and read rows of
 * dbo.DigitalDoc, a 29-column table keyed by the GUID DigitalDocID. The insert lists all 29
 * columns, the update rewrites the other 28 by key, and the delete removes by key. Each ends by
 * copying @@rowcount into the output @sync_row_count, which the provider reads to learn whether
 * the row was applied. Parameters are filled by name from each change row, so every @name in the
 * SQL needs a matching parameter. A select over the whole table supplies the rows sent out as
 * inserts.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    public class DigitalDocSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// Neither initializer reads what the other sets, so the commands and TableName could be
        /// built in either order.
        /// </summary>
        public DigitalDocSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // The SqlCommand is created without a connection, which the code that runs it has to
            // attach.
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Column list and VALUES list must keep the same count, 29 each, and the same order. A
            // mismatch in count fails to parse, and a mismatch in order stores values in the wrong
            // columns. The SET of @sync_row_count has to follow the INSERT directly, since any
            // statement in between would reset @@rowcount.
            this.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDoc ([DigitalDocID], [DigitalDocContainerID], [UserId], [" +
                "DocTitle], [ExpenseCategoryId], [DigitalDocTypeId], [ActionTypeId], [ClientNameI" +
                "d], [ProjectNameId], [DigitalDocTopicId], [AuthorId], [ReceivedFromID], [SentToI" +
                "D], [Personal], [Billable], [UserDate1], [UserBool1], [UserBool2], [DigDocUserLo" +
                "okup1Id], [DigDocUserLookup2Id], [UserText1], [UserText2], [DateSent], [DocDate]" +
                ", [TaxScheduleId], [HasComments], [Deleted], [DateCreated], [DateModified]) VALU" +
                "ES (@DigitalDocID, @DigitalDocContainerID, @UserId, @DocTitle, @ExpenseCategoryI" +
                "d, @DigitalDocTypeId, @ActionTypeId, @ClientNameId, @ProjectNameId, @DigitalDocT" +
                "opicId, @AuthorId, @ReceivedFromID, @SentToID, @Personal, @Billable, @UserDate1," +
                " @UserBool1, @UserBool2, @DigDocUserLookup1Id, @DigDocUserLookup2Id, @UserText1," +
                " @UserText2, @DateSent, @DocDate, @TaxScheduleId, @HasComments, @Deleted, @DateC" +
                "reated, @DateModified) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Each parameter name must match an @name in the SQL text. SqlClient sends them by
            // name, so their order here need not follow the column order, but an @name with no
            // parameter fails as an undeclared variable.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", global::System.Data.SqlDbType.UniqueIdentifier));
            // DigitalDocID, DigitalDocContainerID, UserId, ReceivedFromID and SentToID are sent as
            // GUIDs, so callers supply Guid values for them.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            // DocTitle, UserText1 and UserText2 have no Size, so SqlClient sizes each VarChar from
            // its value when the command runs.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocTitle", global::System.Data.SqlDbType.VarChar));
            // ExpenseCategoryId through AuthorId, TaxScheduleId and the two DigDocUserLookup ids
            // are 32-bit Int values.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExpenseCategoryId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocTypeId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ActionTypeId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocTopicId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AuthorId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReceivedFromID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SentToID", global::System.Data.SqlDbType.UniqueIdentifier));
            // Personal, Billable, UserBool1, UserBool2, HasComments and Deleted are Bit
            // parameters, so they take bool values and are stored as 0 or 1.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Personal", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Billable", global::System.Data.SqlDbType.Bit));
            // SQL datetime cannot hold values as early as DateTime.MinValue. An unset .NET date in
            // UserDate1, DateSent, DocDate, DateCreated or DateModified fails when the command
            // runs.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserDate1", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserBool1", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserBool2", global::System.Data.SqlDbType.Bit));
            // These two ids have the same names and Int type as the keys written by
            // DigDocUserLookup1LookupSyncAdapter and DigDocUserLookup2LookupSyncAdapter, so the
            // values stored here line up with rows those adapters sync.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocUserLookup1Id", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocUserLookup2Id", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserText1", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserText2", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateSent", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocDate", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
            // HasComments is stored as supplied; nothing in this adapter derives it from
            // DigitalDocComment rows.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@HasComments", global::System.Data.SqlDbType.Bit));
            // Deleted is written like any other Bit column, so setting it does not remove the row;
            // in this adapter only DeleteCommand removes rows.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // After the insert this output holds the number of rows touched: 1 when the row went
            // in, 0 when nothing was written.
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The delete compares only DigitalDocID; an id that is not present deletes nothing and
            // the count returns 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDoc WHERE ([DigitalDocID] = @DigitalDocID) SET @sync_row_" +
                "count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // The SET list holds every non-key column, DateCreated included, so an applied update
            // replaces the whole row with the incoming values. The WHERE clause compares only the
            // key, so whichever change is applied last wins, and a missing key gives a count of 0
            // instead of an error.
            this.UpdateCommand.CommandText = "UPDATE dbo.DigitalDoc SET [DigitalDocContainerID] = @DigitalDocContainerID, [Use" +
                "rId] = @UserId, [DocTitle] = @DocTitle, [ExpenseCategoryId] = @ExpenseCategoryId" +
                ", [DigitalDocTypeId] = @DigitalDocTypeId, [ActionTypeId] = @ActionTypeId, [Clien" +
                "tNameId] = @ClientNameId, [ProjectNameId] = @ProjectNameId, [DigitalDocTopicId] " +
                "= @DigitalDocTopicId, [AuthorId] = @AuthorId, [ReceivedFromID] = @ReceivedFromID" +
                ", [SentToID] = @SentToID, [Personal] = @Personal, [Billable] = @Billable, [UserD" +
                "ate1] = @UserDate1, [UserBool1] = @UserBool1, [UserBool2] = @UserBool2, [DigDocU" +
                "serLookup1Id] = @DigDocUserLookup1Id, [DigDocUserLookup2Id] = @DigDocUserLookup2" +
                "Id, [UserText1] = @UserText1, [UserText2] = @UserText2, [DateSent] = @DateSent, " +
                "[DocDate] = @DocDate, [TaxScheduleId] = @TaxScheduleId, [HasComments] = @HasComm" +
                "ents, [Deleted] = @Deleted, [DateCreated] = @DateCreated, [DateModified] = @Date" +
                "Modified WHERE ([DigitalDocID] = @DigitalDocID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // These parameters repeat the insert's set with the same types, so a type change to a
            // column must be made in both commands.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocTitle", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExpenseCategoryId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocTypeId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ActionTypeId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocTopicId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AuthorId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReceivedFromID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SentToID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Personal", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Billable", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserDate1", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserBool1", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserBool2", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocUserLookup1Id", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocUserLookup2Id", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserText1", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserText2", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateSent", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocDate", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@HasComments", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // DigitalDocID comes last because it appears only in the WHERE clause; by-name binding
            // makes that placement harmless.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocID", global::System.Data.SqlDbType.UniqueIdentifier));
            // Each command gets its own @sync_row_count object, because one SqlParameter cannot
            // belong to two parameter collections at once.
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Without an anchor condition this select returns all rows on every call, so each sync
            // sends the full table out as inserts. No select for incremental updates or deletes is
            // set in this class.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDoc";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The provider pairs this adapter with the sync table of the same name, so this string
            // must match that table's configured name.
            this.TableName = "DigitalDoc";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
