/*
 * Sets up a Sync Framework agent that copies the Images table from the remote provider's database
 * into a SQL Server Compact client database. The constructor first creates the remote and local
 * providers from the two connection strings. It then registers a single Images table in one sync
 * group. That table is configured as a snapshot, and the client copy is dropped and recreated on
 * each run.
 */
using System;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServerCe;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class ImageDBClientSyncProvider : SqlCeClientSyncProvider
	{
		public ImageDBClientSyncProvider(string connectionString) 
		{
			ConnectionString = connectionString;
		}
	}

	public class ImageDBSyncAgent: SyncAgent
	{
		#region Class Member Declarations

		private SyncGroup _globalSyncGroup;
		private ImagesSyncTable _imagesSyncTable;
		private string _serverConnectionString;
		private string _clientConnectionString;

		#endregion

		/// <summary>
		/// The connection strings must be stored before InitializeSyncProviders runs, because the
		/// providers are built from these fields.
		/// </summary>
		public ImageDBSyncAgent(string serverConnectionString, string clientConnectionString) {
			this._serverConnectionString = serverConnectionString;
			this._clientConnectionString = clientConnectionString;
			this.InitializeSyncProviders();
			this.InitializeSyncTables();
		}

		#region Table Synchronization Methods

		[System.Diagnostics.DebuggerNonUserCode()]
		public ImagesSyncTable Images {
			get {
				return this._imagesSyncTable;
			}
			set {
				// The old table is removed before the new one is added, so the configuration never
				// holds two Images tables. The new table is not placed into the sync group here.
				base.Configuration.SyncTables.Remove(_imagesSyncTable);
				this._imagesSyncTable = value;
				base.Configuration.SyncTables.Add(_imagesSyncTable);
			}
		}

		#region Initialize Sync Tables And Providers

		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeSyncProviders()
		{
			base.RemoteProvider = new ImageDBServerSyncProvider(this._serverConnectionString);
			base.LocalProvider = new ImageDBClientSyncProvider(this._clientConnectionString);
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeSyncTables()
		{
			// Tables in one SyncGroup are applied together as a unit; this group holds only
			// Images.
			this._globalSyncGroup = new SyncGroup("ImageDBGlobalSyncGroup");

			this._imagesSyncTable = new ImagesSyncTable();
			this._imagesSyncTable.SyncGroup = this._globalSyncGroup;

			base.Configuration.SyncTables.Add(this._imagesSyncTable);
		}

		#endregion

		#region Images Sync Table

		public class ImagesSyncTable : SyncTable
		{
			public ImagesSyncTable() {
				this.InitializeTableOptions();
			}

			#region Initialize

			[System.Diagnostics.DebuggerNonUserCode()]
			private void InitializeTableOptions()
			{
				base.TableName = "Images";
				// Snapshot downloads the whole table on every sync instead of tracking changes.
				// DropExistingOrCreateNewTable replaces any existing client table first, so
				// client-side changes to Images are not kept.
				base.SyncDirection = SyncDirection.Snapshot;
				base.CreationOption = TableCreationOption.DropExistingOrCreateNewTable;
			}
			#endregion
		}
		#endregion
		#endregion
	}
}
