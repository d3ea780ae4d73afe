/*
 * Maps dbo.AirComment for a Sync Services server provider; its rows are keyed by a GUID
 * AirCommentId and tied to a line item by LineItemId. The constructor builds parameterized insert,
 * update and delete statements plus a whole-table select, then sets the table name the adapter
 * serves. Each write copies @@rowcount into @sync_row_count so the runtime can see whether the
 * change reached a row.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class AirCommentSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Builds the commands before setting TableName. No connection is attached, so these
        /// commands run only once a provider supplies one.
        /// </summary>
        public AirCommentSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // Seven values are inserted. Each placeholder keeps the name of its column because the
            // runtime fills parameters by name.
            this.InsertCommand.CommandText = "INSERT INTO dbo.AirComment ([AirCommentId], [LineItemId], [DepartureCity], [DepartureDate], [ArrivalCity], [ArrivalDate], [Other]) VALUES (@AirCommentId, @LineItemId, @DepartureCity, @DepartureDate, @ArrivalCity, @ArrivalDate, @Other) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@AirCommentId", SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@DepartureCity", SqlDbType.VarChar));
            // SQL Server DateTime accepts dates from 1753-01-01 to 9999-12-31, so an earlier value
            // fails when the command runs.
            this.InsertCommand.Parameters.Add(new SqlParameter("@DepartureDate", SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ArrivalCity", SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ArrivalDate", SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.AirComment WHERE ([AirCommentId] = @AirCommentId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@AirCommentId", SqlDbType.UniqueIdentifier));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Every non-key column is overwritten with the incoming values, so a null in the
            // changed row clears that column. AirCommentId stays fixed in the WHERE clause.
            this.UpdateCommand.CommandText = "UPDATE dbo.AirComment SET [LineItemId] = @LineItemId, [DepartureCity] = @DepartureCity, [DepartureDate] = @DepartureDate, [ArrivalCity] = @ArrivalCity, [ArrivalDate] = @ArrivalDate, [Other] = @Other WHERE ([AirCommentId] = @AirCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            // These parameters are added in a different order from the SQL text. SqlClient matches
            // named parameters by name, so the order does not matter.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DepartureCity", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DepartureDate", SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ArrivalCity", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ArrivalDate", SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@AirCommentId", SqlDbType.UniqueIdentifier));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // Returns all rows every time, because there is no anchor or other filter.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.AirComment";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Must equal the sync table name under which this adapter is registered.
            this.TableName = "AirComment";
        }
    }
}
