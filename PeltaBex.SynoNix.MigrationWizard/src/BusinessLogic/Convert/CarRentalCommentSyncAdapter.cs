/*
 * Maps dbo.CarRentalComment for a Sync Services server provider; its rows are keyed by a GUID
 * CarRentalCommentId and linked to a line item by LineItemId. The constructor builds parameterized
 * insert, update and delete statements that report affected rows through @sync_row_count, plus a
 * whole-table select, and then names the table. Dates travel as SmallDateTime and money values as
 * Decimal.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class CarRentalCommentSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Runs both initializers. The commands get their connection from the server provider that
        /// executes them.
        /// </summary>
        public CarRentalCommentSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // Seven columns are inserted. The trailing SET turns @@rowcount into the count the
            // runtime checks, with 0 meaning nothing was written.
            this.InsertCommand.CommandText = "INSERT INTO dbo.CarRentalComment ([CarRentalCommentId], [LineItemId], [ReturnDate], [PickUpDate], [RatePerDay], [Other], [OtherCharges]) VALUES (@CarRentalCommentId, @LineItemId, @ReturnDate, @PickUpDate, @RatePerDay, @Other, @OtherCharges) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@CarRentalCommentId", SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
            // SmallDateTime covers 1900-01-01 to 2079-06-06 and rounds to the minute, for example
            // 10:15:29 is stored as 10:15 and 10:15:30 as 10:16. A date outside that range fails.
            this.InsertCommand.Parameters.Add(new SqlParameter("@ReturnDate", SqlDbType.SmallDateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@PickUpDate", SqlDbType.SmallDateTime));
            // No precision or scale is set on these Decimal parameters, so the column's own
            // definition decides how RatePerDay and OtherCharges are stored.
            this.InsertCommand.Parameters.Add(new SqlParameter("@RatePerDay", SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@OtherCharges", SqlDbType.Decimal));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.CarRentalComment WHERE ([CarRentalCommentId] = @CarRentalCommentId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@CarRentalCommentId", SqlDbType.UniqueIdentifier));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Overwrites every non-key column from the incoming row, so nulls clear fields.
            // CarRentalCommentId stays fixed in the WHERE clause.
            this.UpdateCommand.CommandText = "UPDATE dbo.CarRentalComment SET [LineItemId] = @LineItemId, [ReturnDate] = @ReturnDate, [PickUpDate] = @PickUpDate, [RatePerDay] = @RatePerDay, [Other] = @Other, [OtherCharges] = @OtherCharges WHERE ([CarRentalCommentId] = @CarRentalCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ReturnDate", SqlDbType.SmallDateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PickUpDate", SqlDbType.SmallDateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@RatePerDay", SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@OtherCharges", SqlDbType.Decimal));
            // Parameters bind by name in SqlClient, so adding the key last does not affect the
            // WHERE clause.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CarRentalCommentId", SqlDbType.UniqueIdentifier));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // Has no anchor filter, so each sync returns the whole table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.CarRentalComment";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Must equal the sync table name under which this adapter is registered.
            this.TableName = "CarRentalComment";
        }
    }
}
