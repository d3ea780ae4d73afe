/*
 * Caches prepared SqlCeCommand objects keyed by the calling thread's managed id plus the hash of
 * the command text, so a thread only gets back commands that it cached itself. CacheCommand skips
 * texts containing any of the listed fragments, prepares new entries, and hooks Disposed so that a
 * disposed command leaves the cache. GetCommand returns null on a miss, which leaves the caller to
 * build a command and offer it to CacheCommand.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Threading;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database
{
    internal class CommandCache : ICommandCache
    {
        private readonly Dictionary<string, SqlCeCommand> _cmdCache = new Dictionary<string, SqlCeCommand>();
        /// <summary>
        /// Any command whose text contains one of these fragments as a case-sensitive substring is
        /// never cached. For example, "DELETE FROM X" is skipped.
        /// </summary>
        private static readonly string[] NonCacheableQueries = new[] { "UPDATE ", "DELETE ", "INSERT INTO ", "SELECT GRIDDESCRIPTOR.GRIDDESCRIPTORID", "FROM IMAGES", "SELECT SPLITID FROM FINANCIALDOCLINEITEM", "SELECT COUNT(*) FROM FINANCIALDOCLINEITEM WHERE SPLITID = @SPLITID" }; 

        #region ICommandCache Members

        public bool IsCached(string commandText)
        {
            // NE-2193 - we don't want a thread to use another thread's command
            var key = "" + Thread.CurrentThread.ManagedThreadId + "|" + commandText.GetHashCode();
            // The key has the form "<threadId>|<hash>", for example "7|-1234567". The same text on
            // another thread gives a different key and misses.
            return _cmdCache.ContainsKey(key);
        }

        public SqlCeCommand GetCommand(string commandText)
        {
            // NE-2193 - we don't want a thread to use another thread's command
            var key = "" + Thread.CurrentThread.ManagedThreadId + "|" + commandText.GetHashCode();
            if (_cmdCache.ContainsKey(key))
            {
                return _cmdCache[key];
            }

            return null;
        }

        public void CacheCommand(SqlCeCommand cmd)
        {
            if (IsNotCacheable(cmd))
            {
                return;
            }

            if (IsCached(cmd.CommandText))
            {
                return;
            }

            // NE-2193 - we don't want a thread to use another thread's command
            var key = "" + Thread.CurrentThread.ManagedThreadId + "|" + cmd.CommandText.GetHashCode();
            // Prepare runs once, when the command is first stored; an existing entry for the same
            // key is never replaced.
            cmd.Prepare();
            _cmdCache[key] = cmd;
            // The handler lets a disposed command drop out of the cache, so that GetCommand does
            // not return it later.
            cmd.Disposed +=new System.EventHandler(RemoveDisposedCommandFromCache);
        }

        private static bool IsNotCacheable(System.Data.IDbCommand cmd)
        {
            foreach (var query in NonCacheableQueries)
            {
                if (cmd.CommandText.Contains(query))
                    return true;
            }

            return false;
        }

        private void RemoveDisposedCommandFromCache(object sender, System.EventArgs e)
        {
            var command = sender as SqlCeCommand;
            if ( command == null )
                return; // should never happen

            // NE-2193 - we don't want a thread to use another thread's command
            var key = "" + Thread.CurrentThread.ManagedThreadId + "|" + command.CommandText.GetHashCode();
            _cmdCache.Remove(key);
        }
        #endregion
    }
}
