/*
 * Tells the synchronization runtime how to apply and read rows of dbo.SessionLastViewedDoc on a
 * SQL Server peer. Unlike a table keyed on one column, rows here are identified by the pair DocId
 * and UserId, so the delete and the update both need both values. The constructor builds the four
 * commands and then sets the table name, and each write reports its affected-row count in
 * @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{

    
    public class SessionLastViewedDocSyncAdapter : SyncAdapter
    {
        /// <summary>
        /// Construction fully configures the adapter, because the two helpers only set properties.
        /// </summary>
        public SessionLastViewedDocSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// This attribute makes the debugger step over the method under the user-code-only setting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // All three columns come from the incoming row, so the key pair is written exactly as
            // it was at the source.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SessionLastViewedDoc ([DocId], [DocumentTypeId], [UserId]) VALUE" +
                "S (@DocId, @DocumentTypeId, @UserId) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
            // TinyInt accepts only 0 to 255, so a DocumentTypeId of 256 cannot be stored here and
            // the insert fails.
            this.InsertCommand.Parameters.Add(new SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter146 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter146.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter146);
            this.DeleteCommand = new SqlCommand();
            // Both parts of the key must match; a row with the same DocId but a different UserId
            // is kept, and if no row matches the count is 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.SessionLastViewedDoc WHERE ([DocId] = @DocId AND [UserId] = @Use" +
                "rId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter147 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter147.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter147);
            this.UpdateCommand = new SqlCommand();
            // Only DocumentTypeId can change; DocId and UserId locate the row and cannot be
            // changed by this command.
            this.UpdateCommand.CommandText = "UPDATE dbo.SessionLastViewedDoc SET [DocumentTypeId] = @DocumentTypeId WHERE ([" +
                "DocId] = @DocId AND [UserId] = @UserId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DocumentTypeId", System.Data.SqlDbType.TinyInt));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
            // Both key parameters are needed here; parameters bind by name, so their order after
            // DocumentTypeId has no effect.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter148 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter148.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter148);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // With no WHERE clause, each read returns every user's entries.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SessionLastViewedDoc";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "SessionLastViewedDoc";
        }
    }
}
