/*
 * Defines six synchronization adapters, one for each SQL Server table in the dbo schema. Each
 * adapter tells the Sync Framework runtime how to insert, update and delete single rows of its
 * table, and how to read rows from it. Every adapter builds its commands once, in its constructor:
 * InitializeCommands creates parameterised T-SQL SqlCommands, and InitializeAdapterProperties sets
 * TableName, which ties the adapter to the sync table of that name. Parameters carry only a name
 * and a SQL type; the runtime fills in their values for each row by matching each parameter name
 * to the column of the same name. Each write command returns @sync_row_count as an output so the
 * runtime can tell whether the row was applied, and no state is shared between the adapters.
 */
using System;
using System.Data;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System.Data.SqlClient;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
	/// <summary>
	/// Maps the DigitalDocContainer table, keyed on the uniqueidentifier DigitalDocContainerID.
	/// That same key is the parent reference carried by each row of
	/// DigitalDocContainerCommentSyncAdapter.
	/// </summary>
	public class DigitalDocContainerSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		/// <summary>
		/// Builds all commands first and then names the table. Both steps run for every instance,
		/// so each adapter owns its own command objects instead of sharing them with other
		/// instances.
		/// </summary>
		public DigitalDocContainerSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		/// <summary>
		/// Marked as non-user code, so a debugger with Just My Code enabled steps over this setup.
		/// The commands are created with no connection or transaction; both must be attached before
		/// any of them can execute.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			// The cast is needed because the base properties are typed as IDbCommand. Through that
			// type, Parameters is the untyped IDataParameterCollection, which is why each
			// SqlParameter goes in through Add(object).
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// The insert also writes the key column, so a row keeps the same DigitalDocContainerID
			// on the target as on the source instead of getting a new one. The trailing SET must
			// stay directly after the INSERT, because @@rowcount reflects only the last statement
			// and anything placed between them would replace the count.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDocContainer ([DigitalDocContainerID], [UserId], [CabinetN" +
				"ameId], [DrawerNameId], [ContainerName], [StartPeriod], [EndPeriod], [ClientName" +
				"Id], [ProjectNameId], [LocationNameId], [PurposeNameId], [UserBool1], [UserBool2" +
				"], [DigDocConUserLookup1Id], [DigDocConUserLookup2Id], [UserText1], [UserText2], " +
				"[DateSent], [HasComments], [DateCreated], [DateModified], [Deleted]) VALUES (@Di" +
				"gitalDocContainerID, @UserId, @CabinetNameId, @DrawerNameId, @ContainerName, @St" +
				"artPeriod, @EndPeriod, @ClientNameId, @ProjectNameId, @LocationNameId, @Purpose" +
				"NameId, @UserBool1, @UserBool2, @DigDocConUserLookup1Id, @DigDocConUserLookup2Id" +
				", @UserText1, @UserText2, @DateSent, @HasComments, @DateCreated, @DateModified, " +
				"@Deleted) SET @sync_row_count = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			// Parameters are declared with a name and type but no value. Values are bound by name,
			// so the order of these Add calls does not have to follow the column order in the SQL
			// text.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", System.Data.SqlDbType.UniqueIdentifier));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CabinetNameId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DrawerNameId", System.Data.SqlDbType.Int));
			// No Size is set on VarChar parameters, so SqlClient sizes each one from its value. A
			// value longer than the column still fails on the server with a truncation error.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContainerName", System.Data.SqlDbType.VarChar));
			// SmallDateTime holds dates from 1900-01-01 to 2079-06-06 with minute precision. A
			// StartPeriod of 1899-12-31 makes the command fail, and a time of 10:15:40 is stored
			// rounded to 10:16.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartPeriod", System.Data.SqlDbType.SmallDateTime));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndPeriod", System.Data.SqlDbType.SmallDateTime));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ProjectNameId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LocationNameId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PurposeNameId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserBool1", System.Data.SqlDbType.Bit));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserBool2", System.Data.SqlDbType.Bit));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigDocConUserLookup1Id", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2Id", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserText1", System.Data.SqlDbType.VarChar));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserText2", System.Data.SqlDbType.VarChar));
			// DateSent and the two audit dates use DateTime, which accepts dates from 1753-01-01
			// onward. That is a wider range and finer precision than the SmallDateTime period
			// columns.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateSent", System.Data.SqlDbType.DateTime));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HasComments", System.Data.SqlDbType.Bit));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateCreated", System.Data.SqlDbType.DateTime));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateModified", System.Data.SqlDbType.DateTime));
			// Deleted is an ordinary Bit column, written like every other field. Setting it to 1
			// leaves the row in the table; only DeleteCommand removes a row.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", System.Data.SqlDbType.Bit));
			// This output parameter is read back after execution. A single-row INSERT either adds
			// one row and reports 1, or raises an error; it has no WHERE clause that could leave
			// the count at 0.
			System.Data.SqlClient.SqlParameter p1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p1.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p1);
			// Removes the row physically, matching on the key alone. No other column is compared,
			// so the row is deleted whatever its current values are.
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDocContainer WHERE ([DigitalDocContainerID] = @DigitalDocC" +
				"ontainerID) SET @sync_row_count = @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", System.Data.SqlDbType.UniqueIdentifier));
			// Deleting a key that is no longer present affects no row and reports 0 here. The
			// runtime reads that as a row that was not applied.
			System.Data.SqlClient.SqlParameter p2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p2.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p2);
			// The UPDATE overwrites every non-key column with the incoming values, without
			// comparing them to what is stored. The key appears only in the WHERE clause, so this
			// command never changes DigitalDocContainerID.
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			base.UpdateCommand.CommandText = "UPDATE dbo.DigitalDocContainer SET [UserId] = @UserId, [CabinetNameId] = @Cabine" +
				"tNameId, [DrawerNameId] = @DrawerNameId, [ContainerName] = @ContainerName, [Star" +
				"tPeriod] = @StartPeriod, [EndPeriod] = @EndPeriod, [ClientNameId] = @ClientNameI" +
				"d, [ProjectNameId] = @ProjectNameId, [LocationNameId] = @LocationNameId, [Purpos" +
				"eNameId] = @PurposeNameId, [UserBool1] = @UserBool1, [UserBool2] = @UserBool2, [" +
				"DigDocConUserLookup1Id] = @DigDocConUserLookup1Id, [DigDocConUserLookup2Id] = @D" +
				"igDocConUserLookup2Id, [UserText1] = @UserText1, [UserText2] = @UserText2, [Date" +
				"Sent] = @DateSent, [HasComments] = @HasComments, [DateCreated] = @DateCreated, [" +
				"DateModified] = @DateModified, [Deleted] = @Deleted WHERE ([DigitalDocContainerI" +
				"D] = @DigitalDocContainerID) SET @sync_row_count = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CabinetNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DrawerNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContainerName", System.Data.SqlDbType.VarChar));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartPeriod", System.Data.SqlDbType.SmallDateTime));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndPeriod", System.Data.SqlDbType.SmallDateTime));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ProjectNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LocationNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PurposeNameId", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserBool1", System.Data.SqlDbType.Bit));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserBool2", System.Data.SqlDbType.Bit));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigDocConUserLookup1Id", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2Id", System.Data.SqlDbType.Int));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserText1", System.Data.SqlDbType.VarChar));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserText2", System.Data.SqlDbType.VarChar));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateSent", System.Data.SqlDbType.DateTime));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HasComments", System.Data.SqlDbType.Bit));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateCreated", System.Data.SqlDbType.DateTime));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateModified", System.Data.SqlDbType.DateTime));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", System.Data.SqlDbType.Bit));
			// The key parameter is added last, after the SET columns. Because binding is by name,
			// it still feeds the WHERE clause correctly.
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", System.Data.SqlDbType.UniqueIdentifier));
			// Reports 0 when no row has the given DigitalDocContainerID, and 1 when the row was
			// found and overwritten.
			System.Data.SqlClient.SqlParameter p3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p3.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p3);
			// Returns every row of the table, with no filter or anchor parameter, so each request
			// for incremental inserts reads the whole table. Because the query uses SELECT *, any
			// column later added to the table also appears in the result.
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDocContainer";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Must equal the name of the sync table this adapter serves, because the runtime pairs
			// adapters with tables by TableName. It is the bare table name, without the dbo schema
			// that the SQL text uses.
			base.TableName = "DigitalDocContainer";
		}
	}
	
	/// <summary>
	/// Maps DigitalDocContainerComment, keyed on DigitalDocContainerCommentID. Its
	/// DigitalDocContainerID column points at a row handled by DigitalDocContainerSyncAdapter.
	/// </summary>
	public class DigitalDocContainerCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		/// <summary>
		/// Same two-step setup as the container adapter: commands first, then TableName.
		/// </summary>
		public DigitalDocContainerCommentSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Inserts the comment with its own key and its parent container key as received.
			// Nothing in this command checks that the parent exists; whether a comment without a
			// parent is accepted depends on the table's constraints.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDocContainerComment ([DigitalDocContainerCommentID], [Dig" +
				"italDocContainerID], [DigitalDocContainerComment]) VALUES (@DigitalDocContainer" +
				"CommentID, @DigitalDocContainerID, @DigitalDocContainerComment) SET @sync_row_c" +
				"ount = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerCommentID", System.Data.SqlDbType.UniqueIdentifier));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", System.Data.SqlDbType.UniqueIdentifier));
			// The comment text is sent as VarChar, a non-Unicode type, with its size taken from
			// each value because no Size is set.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerComment", System.Data.SqlDbType.VarChar));
			// Reports 1 after a successful insert, as in the container adapter.
			System.Data.SqlClient.SqlParameter p4 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p4.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p4);
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDocContainerComment WHERE ([DigitalDocContainerCommentID]" +
				" = @DigitalDocContainerCommentID) SET @sync_row_count = @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerCommentID", System.Data.SqlDbType.UniqueIdentifier));
			System.Data.SqlClient.SqlParameter p5 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p5.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p5);
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// The update may change DigitalDocContainerID as well as the text, so an incoming row
			// can move a comment from one container to another.
			base.UpdateCommand.CommandText = "UPDATE dbo.DigitalDocContainerComment SET [DigitalDocContainerID] = @DigitalDoc" +
				"ContainerID, [DigitalDocContainerComment] = @DigitalDocContainerComment WHERE ([" +
				"DigitalDocContainerCommentID] = @DigitalDocContainerCommentID) SET @sync_row_co" +
				"unt = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerID", System.Data.SqlDbType.UniqueIdentifier));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerComment", System.Data.SqlDbType.VarChar));
			// The comment key is bound by name into the WHERE clause even though it is added after
			// the SET parameters.
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocContainerCommentID", System.Data.SqlDbType.UniqueIdentifier));
			// Reports 0 when no comment has the given key, so an update for a comment that was
			// deleted on this side is reported as not applied.
			System.Data.SqlClient.SqlParameter p6 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p6.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p6);
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Like the container adapter, reads the full comment table on every request, with no
			// filter.
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDocContainerComment";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Must match the sync table name for comments, so the runtime pairs this adapter with
			// that table.
			base.TableName = "DigitalDocContainerComment";
		}
	}
	
	/// <summary>
	/// Maps DigitalDocTopicLookup, a two-column table keyed on an Int id. The id comes from the
	/// incoming row instead of being generated here.
	/// </summary>
	public class DigitalDocTopicLookupSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		public DigitalDocTopicLookupSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Writes the incoming Int key explicitly, so a given topic keeps the same id on both
			// sides of the synchronization. The SET after the INSERT must stay adjacent to it to
			// capture the right @@rowcount.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDocTopicLookup ([DigitalDocTopicId], [DigitalDocTopic]) V" +
				"ALUES (@DigitalDocTopicId, @DigitalDocTopic) SET @sync_row_count = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTopicId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTopic", System.Data.SqlDbType.VarChar));
			System.Data.SqlClient.SqlParameter p7 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p7.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p7);
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Deletes by id alone, and reports 0 through @sync_row_count when that id is already
			// gone.
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDocTopicLookup WHERE ([DigitalDocTopicId] = @DigitalDocTo" +
				"picId) SET @sync_row_count = @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTopicId", System.Data.SqlDbType.Int));
			System.Data.SqlClient.SqlParameter p8 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p8.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p8);
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Only the topic text changes; the id selects the row and is never rewritten, so a
			// changed id arrives as a separate insert or delete instead.
			base.UpdateCommand.CommandText = "UPDATE dbo.DigitalDocTopicLookup SET [DigitalDocTopic] = @DigitalDocTopic WHERE " +
				"([DigitalDocTopicId] = @DigitalDocTopicId) SET @sync_row_count = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTopic", System.Data.SqlDbType.VarChar));
			// The id is bound into the WHERE clause by name, after the text parameter.
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTopicId", System.Data.SqlDbType.Int));
			System.Data.SqlClient.SqlParameter p9 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p9.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p9);
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Full-table read, as in the other adapters, so every topic row is returned each time.
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDocTopicLookup";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Ties this adapter to the sync table named DigitalDocTopicLookup.
			base.TableName = "DigitalDocTopicLookup";
		}
	}
	
	/// <summary>
	/// Same shape as the topic lookup adapter: a two-column table keyed on an Int id, here
	/// DigitalDocTypeLookup with DigitalDocTypeId.
	/// </summary>
	public class DigitalDocTypeLookupSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		public DigitalDocTypeLookupSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// The id is supplied by the incoming row, so ids stay equal on both sides;
			// @sync_row_count is 1 after a successful insert.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDocTypeLookup ([DigitalDocTypeId], [DigitalDocType]) VAL" +
				"UES (@DigitalDocTypeId, @DigitalDocType) SET @sync_row_count = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTypeId", System.Data.SqlDbType.Int));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocType", System.Data.SqlDbType.VarChar));
			System.Data.SqlClient.SqlParameter p10 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p10.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p10);
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Matches on DigitalDocTypeId only; a missing id leaves @sync_row_count at 0.
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDocTypeLookup WHERE ([DigitalDocTypeId] = @DigitalDocType" +
				"Id) SET @sync_row_count = @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTypeId", System.Data.SqlDbType.Int));
			System.Data.SqlClient.SqlParameter p11 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p11.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p11);
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Replaces only the type text of the row whose id matches; a non-matching id updates
			// nothing and reports 0.
			base.UpdateCommand.CommandText = "UPDATE dbo.DigitalDocTypeLookup SET [DigitalDocType] = @DigitalDocType WHERE ([" +
				"DigitalDocTypeId] = @DigitalDocTypeId) SET @sync_row_count = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocType", System.Data.SqlDbType.VarChar));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitalDocTypeId", System.Data.SqlDbType.Int));
			System.Data.SqlClient.SqlParameter p12 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p12.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p12);
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Returns every row of DigitalDocTypeLookup with no filter.
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDocTypeLookup";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Must match the sync table name DigitalDocTypeLookup for the runtime to use this
			// adapter.
			base.TableName = "DigitalDocTypeLookup";
		}
	}
	
	/// <summary>
	/// Maps DocImageLink, whose rows are addressed by ImageId alone in both update and delete.
	/// DocId and DatabaseName are plain data that the update may replace.
	/// </summary>
	public class DocImageLinkSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		public DocImageLinkSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Stores both identifiers and the DatabaseName text exactly as received. DatabaseName
			// goes out as VarChar with its size taken from each value.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DocImageLink ([ImageId], [DocId], [DatabaseName]) VALUES (@Imag" +
				"eId, @DocId, @DatabaseName) SET @sync_row_count = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImageId", System.Data.SqlDbType.UniqueIdentifier));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar));
			System.Data.SqlClient.SqlParameter p13 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p13.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p13);
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Matches on ImageId alone. If more than one row shared an ImageId, all of them would
			// be removed and @sync_row_count would report that count instead of 1.
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DocImageLink WHERE ([ImageId] = @ImageId) SET @sync_row_count " +
				"= @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImageId", System.Data.SqlDbType.UniqueIdentifier));
			System.Data.SqlClient.SqlParameter p14 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p14.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p14);
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Can repoint an image to a different DocId or DatabaseName while keeping its ImageId,
			// which is the only column the WHERE clause compares.
			base.UpdateCommand.CommandText = "UPDATE dbo.DocImageLink SET [DocId] = @DocId, [DatabaseName] = @DatabaseName WH" +
				"ERE ([ImageId] = @ImageId) SET @sync_row_count = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar));
			// ImageId is bound into the WHERE clause by name, even though it is added after the
			// SET parameters.
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImageId", System.Data.SqlDbType.UniqueIdentifier));
			System.Data.SqlClient.SqlParameter p15 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p15.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p15);
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Reads all link rows on every request, as the other adapters do.
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DocImageLink";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Ties this adapter to the sync table named DocImageLink.
			base.TableName = "DocImageLink";
		}
	}
	
	/// <summary>
	/// Maps DocumentTypeLookup_SYSTEM, the only adapter in this set whose key is a TinyInt.
	/// </summary>
	public class DocumentTypeLookup_SYSTEMSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
		
		public DocumentTypeLookup_SYSTEMSyncAdapter() {
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands() {
			base.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Lists the text column before the id. That order makes no difference, because values
			// are bound by parameter name.
			base.InsertCommand.CommandText = "INSERT INTO dbo.DocumentTypeLookup_SYSTEM ([DocumentType], [DocumentTypeId]) V" +
				"ALUES (@DocumentType, @DocumentTypeId) SET @sync_row_count = @@rowcount";
			base.InsertCommand.CommandType = System.Data.CommandType.Text;
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentType", System.Data.SqlDbType.VarChar));
			// TinyInt holds 0 to 255, so an incoming id such as 256 or -1 cannot be carried by
			// this parameter and the command fails.
			base.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
			System.Data.SqlClient.SqlParameter p16 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p16.Direction = System.Data.ParameterDirection.Output;
			base.InsertCommand.Parameters.Add(p16);
			base.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Deletes by the TinyInt id; the parameter type must stay TinyInt in step with the
			// insert and update commands.
			base.DeleteCommand.CommandText = "DELETE FROM dbo.DocumentTypeLookup_SYSTEM WHERE ([DocumentTypeId] = @DocumentTy" +
				"peId) SET @sync_row_count = @@rowcount";
			base.DeleteCommand.CommandType = System.Data.CommandType.Text;
			base.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
			System.Data.SqlClient.SqlParameter p17 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p17.Direction = System.Data.ParameterDirection.Output;
			base.DeleteCommand.Parameters.Add(p17);
			base.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Changes only the DocumentType text; the id selects the row and remains unchanged.
			base.UpdateCommand.CommandText = "UPDATE dbo.DocumentTypeLookup_SYSTEM SET [DocumentType] = @DocumentType WHERE (" +
				"[DocumentTypeId] = @DocumentTypeId) SET @sync_row_count = @@rowcount";
			base.UpdateCommand.CommandType = System.Data.CommandType.Text;
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentType", System.Data.SqlDbType.VarChar));
			base.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
			System.Data.SqlClient.SqlParameter p18 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			p18.Direction = System.Data.ParameterDirection.Output;
			base.UpdateCommand.Parameters.Add(p18);
			base.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			// Returns the whole DocumentTypeLookup_SYSTEM table on each request, with no filter.
			base.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DocumentTypeLookup_SYSTEM";
			base.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties() {
			// Must equal the sync table name, including its _SYSTEM suffix, because the runtime
			// pairs adapters with tables by TableName.
			base.TableName = "DocumentTypeLookup_SYSTEM";
		}
	}
}
