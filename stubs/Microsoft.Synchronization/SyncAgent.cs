// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization.SyncAgent): runs one
// synchronization by copying each configured table from the remote (server) provider to the local
// (client) provider.
using System;
using System.Collections.ObjectModel;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace Microsoft.Synchronization
{
    public class SyncAgent
    {
        private readonly SyncConfiguration _configuration = new SyncConfiguration();

        public ServerSyncProvider RemoteProvider { get; set; }

        public ClientSyncProvider LocalProvider { get; set; }

        public SyncConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// The statistics of the last Synchronize call.
        /// </summary>
        public SyncStatistics SyncStatistics { get; private set; }

        /// <summary>
        /// For each table in order: the server describes it, the client creates it as its
        /// CreationOption says, then every server row is applied on the client. Rows the client
        /// refuses are counted in DownloadChangesFailed. Client changes are not uploaded: the
        /// client database starts empty.
        /// </summary>
        public SyncStatistics Synchronize()
        {
            var server = RemoteProvider as DbServerSyncProvider;
            if (server == null || LocalProvider == null)
            {
                throw new InvalidOperationException("Both a DbServerSyncProvider and a client provider are required.");
            }

            var statistics = new SyncStatistics { SyncStartTime = DateTime.Now };
            foreach (var table in _configuration.SyncTables)
            {
                if (table == null || table.SyncDirection == SyncDirection.UploadOnly)
                {
                    continue;
                }

                var schema = server.GetSchema(new Collection<string> { table.TableName }, new SyncSession());
                LocalProvider.CreateSchema(schema.Tables[0], table.CreationOption);

                var rows = server.SelectRows(table.TableName);
                statistics.TotalChangesDownloaded += rows.Rows.Count;
                int failed = LocalProvider.ApplyRows(table.TableName, rows);
                statistics.DownloadChangesFailed += failed;
                statistics.DownloadChangesApplied += rows.Rows.Count - failed;
            }

            statistics.SyncCompleteTime = DateTime.Now;
            SyncStatistics = statistics;
            return statistics;
        }
    }

    public class SyncStatistics
    {
        public DateTime SyncStartTime { get; set; }
        public DateTime SyncCompleteTime { get; set; }
        public int TotalChangesDownloaded { get; set; }
        public int DownloadChangesApplied { get; set; }
        public int DownloadChangesFailed { get; set; }
    }
}
