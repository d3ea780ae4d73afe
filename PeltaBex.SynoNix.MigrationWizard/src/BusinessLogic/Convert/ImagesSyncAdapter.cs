/*
 * Maps the Images sync table to SQL commands against dbo.Images. The constructor builds insert,
 * update and delete commands keyed on the ImageId uniqueidentifier, plus a select that supplies
 * rows as inserts, then sets the table name the adapter answers to. Each write command ends by
 * copying @@rowcount into the output parameter @sync_row_count, so the caller can see how many
 * rows the statement touched. No command is given a connection here, and ImageDBServerSyncProvider
 * adds an instance of this adapter to its collection.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Synchronization adapter methods for Images
    ///</summary>
    public class ImagesSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public ImagesSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        #region Sync Adapter Specific Code

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            // The SET runs directly after the INSERT, so @@rowcount still holds that statement's
            // count, which is 1 when the row is written. Placing any other statement between them
            // would change the value returned in @sync_row_count.
            this.InsertCommand.CommandText = "INSERT INTO dbo.Images ([ImageId], [ImagePosition], [ImageBytes], [ImageType], [O" +
                "crText], [DateCreated], [DateModified]) VALUES (@ImageId, @ImagePosition, @Image" +
                "Bytes, @ImageType, @OcrText, @DateCreated, @DateModified) SET @sync_row_count = " +
                "@@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImagePosition", global::System.Data.SqlDbType.Int));
            // ImageBytes uses SqlDbType.Image and OcrText uses SqlDbType.Text, the large-object
            // types, so these parameters accept byte arrays and long strings with no size set
            // here.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageBytes", global::System.Data.SqlDbType.Image));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageType", global::System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OcrText", global::System.Data.SqlDbType.Text));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter parameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            parameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Rows are deleted by ImageId alone, so only the key is needed from the deleted row.
            // @sync_row_count is 0 when no row with that id exists.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.Images WHERE ([ImageId] = @ImageId) SET @sync_row_count = @@rowcou" +
                "nt";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter parameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            parameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            // Every non-key column is overwritten, DateCreated included, so the stored row takes
            // all the values of the incoming one. ImageId appears only in the WHERE clause.
            this.UpdateCommand.CommandText = "UPDATE dbo.Images SET [ImagePosition] = @ImagePosition, [ImageBytes] = @ImageByte" +
                "s, [ImageType] = @ImageType, [OcrText] = @OcrText, [DateCreated] = @DateCreated" +
                ", [DateModified] = @DateModified WHERE ([ImageId] = @ImageId) SET @sync_row_cou" +
                "nt = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImagePosition", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageBytes", global::System.Data.SqlDbType.Image));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageType", global::System.Data.SqlDbType.TinyInt));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OcrText", global::System.Data.SqlDbType.Text));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // @ImageId is added after the SET values, but SqlClient binds parameters of a text
            // command by name. The order of this list therefore does not have to follow the SQL.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ImageId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter parameter2 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            parameter2.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            // With no WHERE clause and no anchor parameters, this query returns every row of
            // dbo.Images on each run.
            this.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.Images";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;            
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This name identifies which sync table the adapter serves, so it has to match the
            // table name used in a sync session.
            this.TableName = "Images";
        }
        #endregion
    }
}
