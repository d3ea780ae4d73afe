/*
 * Builds a Sync Framework server provider over a SQL Server connection. It exposes the dbo.Images
 * table through one ImagesSyncAdapter and takes each new anchor from the server's UTC clock. The
 * constructor does all the setup. It creates the connection object from the given string,
 * registers the adapter in the provider's SyncAdapters collection, and then defines the anchor
 * query.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Synchronization Provider for dbo
    ///</summary>
    public class ImageDBServerSyncProvider : global::Microsoft.Synchronization.Data.Server.DbServerSyncProvider {
        /// <summary>
        /// Holds the same instance that InitializeSyncAdapters adds to SyncAdapters. Assigning a
        /// new adapter through the property only replaces this field and leaves the registered
        /// adapter in the collection.
        /// </summary>
        private ImagesSyncAdapter _imagesSyncAdapter;

        public ImageDBServerSyncProvider(string connectionString) {
            this.InitializeConnection(connectionString);
            this.InitializeSyncAdapters();
            this.InitializeNewAnchorCommand();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ImagesSyncAdapter ImagesSyncAdapter {
            get {
                return this._imagesSyncAdapter;
            }
            set {
                this._imagesSyncAdapter = value;
            }
        }

        #region Initialization Methods

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeConnection(string connectionString) {
            this.Connection = new global::System.Data.SqlClient.SqlConnection(connectionString);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeSyncAdapters() {
            this._imagesSyncAdapter = new ImagesSyncAdapter();
            this.SyncAdapters.Add(this._imagesSyncAdapter);
        }
        #endregion
        

        #region Anchor Command Initialization

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeNewAnchorCommand() {
            this.SelectNewAnchorCommand = new global::System.Data.SqlClient.SqlCommand();
            // The anchor is a DateTime from GETUTCDATE, so it does not depend on the server's
            // local time zone. The value comes back through the output parameter declared below,
            // which has the same name the query assigns.
            this.SelectNewAnchorCommand.CommandText = "Select @sync_new_received_anchor = GETUTCDATE()";
            this.SelectNewAnchorCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SqlClient.SqlParameter parameter = new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime);
            parameter.Direction = global::System.Data.ParameterDirection.Output;
            this.SelectNewAnchorCommand.Parameters.Add(parameter);
        }    
        #endregion
    }
}
