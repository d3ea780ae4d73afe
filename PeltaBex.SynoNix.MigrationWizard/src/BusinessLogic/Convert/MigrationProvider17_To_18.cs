/*
 * Defines seven adapters, one per table, that give a server-side Microsoft Sync Framework provider
 * the SQL to run against that table. Each constructor first builds the insert, delete, update and
 * incremental-insert select commands, then sets TableName, which ties the adapter to the table
 * whose changes it applies. Every write is a two-statement batch that copies @@rowcount into the
 * output parameter @sync_row_count, so the sync runtime can see how many rows the write touched.
 * The adapters share no state; each instance creates and owns its own command objects.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{


	/// <summary>
	/// Adapter for dbo.TaxFormYearlyInfo, whose rows are identified by the pair TaxFormId and
	/// TaxYear, so both the delete and the update match on both columns together.
	/// </summary>
	public class TaxFormYearlyInfoSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		/// <summary>
		/// Builds the commands and then sets the table name, so a new instance is complete without
		/// further setup. The two init calls set separate properties, so swapping their order would
		/// not change the result.
		/// </summary>
		public TaxFormYearlyInfoSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		/// <summary>
		/// With Just My Code enabled, the debugger steps over methods marked as non-user code
		/// instead of stopping inside them.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// The SET has to follow the INSERT directly in the same batch: @@rowcount reports only
			// the statement just before it, so any statement placed between them would replace the
			// count. A one-row insert sets @sync_row_count to 1.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxFormYearlyInfo ([TaxFormId], [TaxYear], [FormLink], [InstructionsLink]) VALUES (@TaxFormId, @TaxYear, @FormLink, @InstructionsLink" +
                ") SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxFormId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			// VarChar parameters get no Size here, so SqlClient sizes each one from the string it
			// carries when the command runs.
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormLink", global::System.Data.SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InstructionsLink", global::System.Data.SqlDbType.VarChar));
			// Output parameter that receives the row count after the batch runs. It sits last in
			// the collection, but SqlClient binds text-command parameters by name, so its position
			// has no effect.
			global::System.Data.SqlClient.SqlParameter prm4 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm4.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm4);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Deletes by the full composite key. With TaxFormId 3 and a TaxYear that has a row,
			// one row is removed and @sync_row_count comes back as 1. If no row matches, it comes
			// back as 0 and nothing changes.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxFormYearlyInfo WHERE ([TaxFormId] = @TaxFormId AND [TaxYear] =" +
                " @TaxYear) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxFormId", global::System.Data.SqlDbType.Int));
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm5);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// Only FormLink and InstructionsLink are written. The key columns appear only in the
			// WHERE clause, so an update can change a row's links but can never move it to another
			// form or year.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxFormYearlyInfo SET [FormLink] = @FormLink, [InstructionsLink] = @In" +
                "structionsLink WHERE ([TaxFormId] = @TaxFormId AND [TaxYear] = @TaxYear) SET @sync_" +
                "row_count = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FormLink", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@InstructionsLink", global::System.Data.SqlDbType.VarChar));
			// The key parameters come after the SET values. This is harmless because the
			// parameters are bound by name, not by position.
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxFormId", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm6);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// There is no WHERE clause and no anchor parameter, so each run returns every row in
			// the table, not just rows added since the last sync.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxFormYearlyInfo";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// The sync runtime pairs tables with adapters by this name, so it must equal the table
			// that the commands above read and write.
			this.TableName = "TaxFormYearlyInfo";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxiComment, keyed by the single uniqueidentifier column TaxiCommentId.
	/// LineItemId, FromLocation, ToLocation and Other are the data columns.
	/// </summary>
	public class TaxiCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxiCommentSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Inserts all five columns, including the key. The row is stored under the GUID the
			// caller passes in @TaxiCommentId, so a row keeps the same identity on every copy of
			// the table.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxiComment ([TaxiCommentId], [LineItemId], [FromLocation], [ToLo" +
                "cation], [Other]) VALUES (@TaxiCommentId, @LineItemId, @FromLocation, @ToLocatio" +
                "n, @Other) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			// UniqueIdentifier parameters carry Guid values. Both the key and LineItemId use this
			// type.
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxiCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FromLocation", global::System.Data.SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ToLocation", global::System.Data.SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm5);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Matches on the GUID key alone. A key that exists gives @sync_row_count 1; an unknown
			// key gives 0 and leaves the table unchanged.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxiComment WHERE ([TaxiCommentId] = @TaxiCommentId) SET @sync_ro" +
                "w_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxiCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm6);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// Overwrites every non-key column, LineItemId included. A comment can be moved to
			// another line item this way, but TaxiCommentId itself is never changed.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxiComment SET [LineItemId] = @LineItemId, [FromLocation] = @FromLoca" +
                "tion, [ToLocation] = @ToLocation, [Other] = @Other WHERE ([TaxiCommentId] = @Taxi" +
                "CommentId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FromLocation", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ToLocation", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxiCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm7 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm7.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm7);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// This also has no filter, so every run returns the full TaxiComment table.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxiComment";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// This must match the table named in the SQL above, because the runtime uses it to
			// pick this adapter.
			this.TableName = "TaxiComment";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxPrepChildCareComment, keyed by the uniqueidentifier
	/// TaxPrepChildCareCommentID. It is built the same way as the TaxiComment adapter, with
	/// LineItemID, CareProviderId and OtherComment as its data columns.
	/// </summary>
	public class TaxPrepChildCareCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxPrepChildCareCommentSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Inserts the key together with the three data columns, then records the affected-row
			// count in the same batch so that @@rowcount still refers to the INSERT.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxPrepChildCareComment ([TaxPrepChildCareCommentID], [LineItemID" +
                "], [CareProviderId], [OtherComment]) VALUES (@TaxPrepChildCareCommentID, @LineIte" +
                "mID, @CareProviderId, @OtherComment) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepChildCareCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemID", global::System.Data.SqlDbType.UniqueIdentifier));
			// CareProviderId is bound as VarChar, not as an integer or GUID. Values passed to it
			// are sent as strings, sized from the value itself.
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CareProviderId", global::System.Data.SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherComment", global::System.Data.SqlDbType.VarChar));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm5);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Deletes by the single GUID key. @sync_row_count is 1 when that comment existed and 0
			// when it did not.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxPrepChildCareComment WHERE ([TaxPrepChildCareCommentID] = @Tax" +
                "PrepChildCareCommentID) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepChildCareCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm6);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// All three data columns are replaced together. There is no partial update, so a
			// caller that changes only OtherComment must still pass the current LineItemID and
			// CareProviderId, or those columns are overwritten too.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxPrepChildCareComment SET [LineItemID] = @LineItemID, [CareProviderI" +
                "d] = @CareProviderId, [OtherComment] = @OtherComment WHERE ([TaxPrepChildCareComme" +
                "ntID] = @TaxPrepChildCareCommentID) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemID", global::System.Data.SqlDbType.UniqueIdentifier));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CareProviderId", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherComment", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepChildCareCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm7 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm7.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm7);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// Unfiltered select, so each call returns the whole table.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxPrepChildCareComment";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// Runtime lookup name for this adapter. It must stay the same as the table in the
			// statements above.
			this.TableName = "TaxPrepChildCareComment";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxPrepStocksBondsSellComment, keyed by the uniqueidentifier
	/// TaxPrepStocksBondsSellCommentID. It carries a decimal Cost alongside LineItemID and
	/// OtherComment.
	/// </summary>
	public class TaxPrepStocksBondsSellCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxPrepStocksBondsSellCommentSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Four-column insert followed, in the same batch, by the row-count capture that the
			// sync runtime reads back.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxPrepStocksBondsSellComment ([TaxPrepStocksBondsSellCommentID], " +
                "[LineItemID], [Cost], [OtherComment]) VALUES (@TaxPrepStocksBondsSellCommentID, " +
                "@LineItemID, @Cost, @OtherComment) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepStocksBondsSellCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemID", global::System.Data.SqlDbType.UniqueIdentifier));
			// Decimal is given no Precision or Scale. SqlClient derives them from each value
			// passed in, and the Cost column's own definition decides what is finally stored.
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Cost", global::System.Data.SqlDbType.Decimal));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherComment", global::System.Data.SqlDbType.VarChar));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm5);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Removes the one row with the given GUID key. The output count separates a real
			// delete (1) from a key that was not found (0).
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxPrepStocksBondsSellComment WHERE ([TaxPrepStocksBondsSellComm" +
                "entID] = @TaxPrepStocksBondsSellCommentID) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepStocksBondsSellCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm6);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// Sets LineItemID, Cost and OtherComment from the incoming values. The key only
			// selects the row and is never rewritten.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxPrepStocksBondsSellComment SET [LineItemID] = @LineItemID, [Cost] =" +
                " @Cost, [OtherComment] = @OtherComment WHERE ([TaxPrepStocksBondsSellCommentID] =" +
                " @TaxPrepStocksBondsSellCommentID) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemID", global::System.Data.SqlDbType.UniqueIdentifier));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Cost", global::System.Data.SqlDbType.Decimal));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OtherComment", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxPrepStocksBondsSellCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
			global::System.Data.SqlClient.SqlParameter prm7 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm7.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm7);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// Returns every row each time, because no anchor or change filter is applied.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxPrepStocksBondsSellComment";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// Binds this adapter to its table for the runtime; it must equal the table in the
			// commands above.
			this.TableName = "TaxPrepStocksBondsSellComment";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxScheduleInfo, keyed by the integer TaxScheduleId. Every column in this
	/// table, keys and data alike, is bound as Int.
	/// </summary>
	public class TaxScheduleInfoSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxScheduleInfoSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Inserts the key and four integer data columns. The key value comes from the caller,
			// like the other adapters here.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxScheduleInfo ([TaxScheduleId], [TaxFormId], [TXFCategoryId], [" +
                "TXFRecordFormatId], [ExportSign]) VALUES (@TaxScheduleId, @TaxFormId, @TXFCategory" +
                "Id, @TXFRecordFormatId, @ExportSign) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxFormId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TXFCategoryId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TXFRecordFormatId", global::System.Data.SqlDbType.Int));
			// ExportSign is bound as an integer like the id columns. Its values are passed through
			// unchanged.
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExportSign", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm5);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Deletes by the single integer key. For example, TaxScheduleId 12 with a row present
			// yields @sync_row_count 1, and an absent id yields 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxScheduleInfo WHERE ([TaxScheduleId] = @TaxScheduleId) SET @syn" +
                "c_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm6);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// Rewrites all four non-key columns. TaxFormId is among them, so an update can point a
			// schedule at a different form while its id stays fixed.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxScheduleInfo SET [TaxFormId] = @TaxFormId, [TXFCategoryId] = @TXFCa" +
                "tegoryId, [TXFRecordFormatId] = @TXFRecordFormatId, [ExportSign] = @ExportSign WH" +
                "ERE ([TaxScheduleId] = @TaxScheduleId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxFormId", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TXFCategoryId", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TXFRecordFormatId", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExportSign", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm7 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm7.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm7);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// Full-table select with no filter.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxScheduleInfo";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// The runtime pairs this adapter with the table by this name, so it must equal the
			// table used above.
			this.TableName = "TaxScheduleInfo";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxScheduleLookup_SYSTEM, a two-column table keyed by the integer
	/// TaxScheduleId with one VarChar value, NRTaxPrepCategoryName.
	/// </summary>
	public class TaxScheduleLookup_SYSTEMSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxScheduleLookup_SYSTEMSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Only two value parameters precede the output count, so the local holding the output
			// parameter is numbered prm3 here, not prm5 as in the wider tables.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxScheduleLookup_SYSTEM ([TaxScheduleId], [NRTaxPrepCategoryName" +
                "]) VALUES (@TaxScheduleId, @NRTaxPrepCategoryName) SET @sync_row_count = @@rowcou" +
                "nt";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NRTaxPrepCategoryName", global::System.Data.SqlDbType.VarChar));
			// Output parameter filled from @@rowcount once the insert finishes.
			global::System.Data.SqlClient.SqlParameter prm3 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm3.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm3);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Deletes the lookup row for one TaxScheduleId. The count returned is 1 or 0,
			// depending on whether that id was present.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxScheduleLookup_SYSTEM WHERE ([TaxScheduleId] = @TaxScheduleId" +
                ") SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm4 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm4.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm4);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// The only non-key column is NRTaxPrepCategoryName, so an update can change just the
			// name tied to a schedule id.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxScheduleLookup_SYSTEM SET [NRTaxPrepCategoryName] = @NRTaxPrepCateg" +
                "oryName WHERE ([TaxScheduleId] = @TaxScheduleId) SET @sync_row_count = @@rowcoun" +
                "t";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NRTaxPrepCategoryName", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm5);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// Returns the whole lookup table on every call.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxScheduleLookup_SYSTEM";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// This must stay the same as the table in the statements above, since the runtime
			// pairs tables with adapters by name.
			this.TableName = "TaxScheduleLookup_SYSTEM";

		}
	}


	/// <summary>
	/// Adapter for dbo.TaxScheduleYearlyInfo, keyed like TaxFormYearlyInfo by a pair: TaxScheduleId
	/// plus TaxYear. Line and QuickTip are the VarChar data columns.
	/// </summary>
	public class TaxScheduleYearlyInfoSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{

		public TaxScheduleYearlyInfoSyncAdapter()
		{
			InitializeCommands();
			InitializeAdapterProperties();
		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
			// Inserts one row for one schedule in one year, then captures @@rowcount in the same
			// batch before any other statement can reset it.
			this.InsertCommand.CommandText = "INSERT INTO dbo.TaxScheduleYearlyInfo ([TaxScheduleId], [TaxYear], [Line], [Quick" +
                "Tip]) VALUES (@TaxScheduleId, @TaxYear, @Line, @QuickTip) SET @sync_row_count =" +
                " @@rowcount";
			this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Line", global::System.Data.SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@QuickTip", global::System.Data.SqlDbType.VarChar));
			global::System.Data.SqlClient.SqlParameter prm5 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm5.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(prm5);
			this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
			// Both key columns are required. If only TaxScheduleId matched and TaxYear did not, no
			// row is deleted and @sync_row_count comes back as 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.TaxScheduleYearlyInfo WHERE ([TaxScheduleId] = @TaxScheduleId AN" +
                "D [TaxYear] = @TaxYear) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm6 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm6.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(prm6);
			this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
			// Line and QuickTip are replaced for exactly one schedule-year pair. Rows for other
			// years of the same schedule are left alone.
			this.UpdateCommand.CommandText = "UPDATE dbo.TaxScheduleYearlyInfo SET [Line] = @Line, [QuickTip] = @QuickTip WHERE" +
                " ([TaxScheduleId] = @TaxScheduleId AND [TaxYear] = @TaxYear) SET @sync_row_count" +
                " = @@rowcount";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Line", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@QuickTip", global::System.Data.SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxYear", global::System.Data.SqlDbType.Int));
			global::System.Data.SqlClient.SqlParameter prm7 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
			prm7.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(prm7);
			this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
			// Unfiltered select, so every row for every schedule and year is returned on each
			// call.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TaxScheduleYearlyInfo";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;

		}

		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// This must match the table in the SQL above, because the runtime picks this adapter
			// by that name.
			this.TableName = "TaxScheduleYearlyInfo";

		}
	}
}
