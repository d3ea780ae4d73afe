/*
 * Configures a Sync Framework server adapter for dbo.SplitComment, whose rows are keyed by the
 * uniqueidentifier SplitId. The constructor builds insert, update and delete statements with typed
 * parameters, then a select over every row, and finally sets the table name the adapter answers
 * to. Each write statement ends by storing @@rowcount in the @sync_row_count output parameter,
 * which is how the affected-row count reaches the sync runtime. No connection or transaction is
 * attached to any command here.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class SplitCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public SplitCommentSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Parameter names match the column names, which lets each changed row's values be
            // bound by name.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SplitComment ([SplitId], [OriginalAmount], [DateOfSplit], [Number" +
                "OfSplits], [Other]) VALUES (@SplitId, @OriginalAmount, @DateOfSplit, @NumberOfSp" +
                "lits, @Other) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SplitId", System.Data.SqlDbType.UniqueIdentifier));
            // No precision or scale is set, so SqlClient derives them from each OriginalAmount
            // value it receives.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OriginalAmount", System.Data.SqlDbType.Decimal));
            // SQL datetime starts at 1753-01-01, so a .NET DateTime.MinValue in DateOfSplit cannot
            // be stored.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOfSplit", System.Data.SqlDbType.DateTime));
            // NumberOfSplits is TinyInt, so only 0 through 255 fit.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumberOfSplits", System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Only SplitId is matched, so deleting an absent id leaves @sync_row_count at 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.SplitComment WHERE ([SplitId] = @SplitId) SET @sync_row_count = @" +
                "@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SplitId", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // All four non-key columns are rewritten whenever SplitId matches. No earlier values
            // are compared, so the last applied change wins.
            this.UpdateCommand.CommandText = @"UPDATE dbo.SplitComment SET [OriginalAmount] = @OriginalAmount, [DateOfSplit] = @DateOfSplit, [NumberOfSplits] = @NumberOfSplits, [Other] = @Other WHERE ([SplitId] = @SplitId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OriginalAmount", System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOfSplit", System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumberOfSplits", System.Data.SqlDbType.TinyInt));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            // SqlClient binds these by name, which is why SplitId can come last here although it
            // appears last in the text too.
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SplitId", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // There is no filter on change state, so each enumeration offers every row as an
            // insert.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SplitComment";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "SplitComment";
        }
    }
}
