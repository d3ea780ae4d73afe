using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;


namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    /// Provides the bidirectional synchronization logic for VendorComment
    /// </summary>
    public class VendorCommentSyncAdapter : SyncAdapter {
        
        #region Constructor
        public VendorCommentSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();        
        }
        #endregion
        #region InitializeCommand
        [DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            
            // InsertCommand
            this.InsertCommand = ((IDbCommand)(new SqlCommand()));
            this.InsertCommand.CommandText = "INSERT INTO dbo.VendorComment ([VendorCommentId], [LineItemId], [PoBox], [Street]" +
                ", [City], [StateId], [CountryId], [PostalCode], [FAXPhone], [WorkPhone], [Other]" +
                ") VALUES (@VendorCommentId, @LineItemId, @PoBox, @Street, @City, @StateId, @Cou" +
                "ntryId, @PostalCode, @FAXPhone, @WorkPhone, @Other) SET @sync_row_count = @@ro" +
                "wcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@VendorCommentId", System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@LineItemId", System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@PoBox", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Street", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@City", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@StateId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@CountryId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@PostalCode", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@FAXPhone", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@WorkPhone", System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            SqlParameter InsertCommand_SyncCountParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            InsertCommand_SyncCountParameter1.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_SyncCountParameter1);
            
            // DeleteCommand
            this.DeleteCommand = ((IDbCommand)(new SqlCommand()));
            this.DeleteCommand.CommandText = "DELETE FROM dbo.VendorComment WHERE ([VendorCommentId] = @VendorCommentId) SET @" +
                "sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@VendorCommentId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter DeleteCommand_SyncCountParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            DeleteCommand_SyncCountParameter2.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_SyncCountParameter2);
            
            // UpdateCommand
            this.UpdateCommand = ((IDbCommand)(new SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.VendorComment SET [LineItemId] = @LineItemId, [PoBox] = @PoBox, [Street] = @Street, [City] = @City, [StateId] = @StateId, [CountryId] = @CountryId, [PostalCode] = @PostalCode, [FAXPhone] = @FAXPhone, [WorkPhone] = @WorkPhone, [Other] = @Other WHERE ([VendorCommentId] = @VendorCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LineItemId", System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PoBox", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Street", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@City", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@StateId", System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CountryId", System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PostalCode", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@FAXPhone", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@WorkPhone", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@VendorCommentId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter UpdateCommand_SyncCountParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            UpdateCommand_SyncCountParameter3.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_SyncCountParameter3);
            
            // SelectIncrementalInsertsCommand
            this.SelectIncrementalInsertsCommand = ((IDbCommand)(new SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.VendorComment";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }
        #endregion
        #region InitializeAdapterProperties
        [DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "VendorComment";
        }
        #endregion
    }
}
