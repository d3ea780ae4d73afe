/*
 * Caches SQL Server Compact commands by their command text, so a command can be looked up, stored
 * and checked for presence.
 */
using System.Data.SqlServerCe;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database
{
    interface ICommandCache
    {
        SqlCeCommand GetCommand( string commandText );
        void CacheCommand( SqlCeCommand cmd );
        bool IsCached( string commandText );
    }
}
