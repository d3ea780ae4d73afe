/*
 * Client side of the sync: a SQL Server Compact sync provider whose local database is given by its
 * connection string.
 */
using Microsoft.Synchronization.Data.SqlServerCe;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlServerCe;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class nrprofessionalClientSyncProvider : SqlCeClientSyncProvider
    {

        /// <summary>
        /// Leaves ConnectionString unset, so it must be assigned before syncing.
        /// </summary>
        public nrprofessionalClientSyncProvider() : base() {}
        
        public nrprofessionalClientSyncProvider(string connectionString) 
        {
            this.ConnectionString = connectionString;
        }
    }
}
