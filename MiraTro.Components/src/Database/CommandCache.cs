using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Threading;
using Trace = System.Diagnostics.Trace;

namespace MiraTro.Components.Database {
    /// <summary>
    /// Caches prepared SELECT commands per thread, because the key combines the thread id with the
    /// hash of the command text.
    /// </summary>
    internal class CommandCache : ICommandCache {
        private readonly Dictionary<string, SqlCeCommand> _cmdCache = new Dictionary<string, SqlCeCommand>();

        /// <summary>
        /// All of these commands contain Insert / Update / Copy / Delete statements or are simply
        /// one off statements to fetch a variable length of data. All of these types of commands
        /// are not suitable for being held in the command cache. Selects are where caching really
        /// begins to improve performance, so anything except these statements will potentially 
        /// be cached.
        /// </summary>
        private static readonly string[] NonCacheableQueries = {
            "UPDATE",
            "DELETE",
            "INSERT INTO",
            "SELECT GRIDDESCRIPTOR.GRIDDESCRIPTORID", 
            "FROM IMAGES",
            "SELECT SPLITID FROM FINANCIALDOCLINEITEM",
            "SELECT COUNT(*) FROM FINANCIALDOCLINEITEM WHERE SPLITID = @SPLITID"
        };

        public bool IsCached(string commandText) {
            // Uses the hash of the text rather than the text itself, so two different queries
            // whose hashes collide on the same thread would share an entry.
            string cmdKey = Thread.CurrentThread.ManagedThreadId + "|" + commandText.GetHashCode();
            lock (_cmdCache) {
                return _cmdCache.ContainsKey(cmdKey);
            }
        }

        public SqlCeCommand GetCommand(string commandText) {
            string cmdKey = Thread.CurrentThread.ManagedThreadId + "|" + commandText.GetHashCode();
            lock (_cmdCache) {
                if (_cmdCache.ContainsKey(cmdKey)) {
                    Trace.WriteLine("Cache Hit On " + commandText);
                    return _cmdCache[cmdKey];
                }
            }

            return null;
        }

        public void CacheCommand(SqlCeCommand cmd) {
            // Matching is a case-sensitive substring test, so a lowercase "update" in a query is
            // not excluded.
            if (IsNotCacheable(cmd) || IsCached(cmd.CommandText)) {
                return;
            }

            string cmdKey = Thread.CurrentThread.ManagedThreadId + "|" + cmd.CommandText.GetHashCode();

            // Prepare runs only once, when the command first goes into the cache; a later request
            // for the same text on that thread returns this same instance.
            cmd.Prepare();
            lock (_cmdCache) {
                _cmdCache[cmdKey] = cmd;
            }

            Trace.WriteLine("Caching New Query: " + cmd.CommandText);
            cmd.Disposed += RemoveDisposedCommandFromCache;
        }

        private static bool IsNotCacheable(IDbCommand cmd) {
            foreach (string query in NonCacheableQueries) {
                if (cmd.CommandText.Contains(query)) return true;
            }

            return false;
        }

        private void RemoveDisposedCommandFromCache(object sender, EventArgs e) {
            var cmd = sender as SqlCeCommand;
            if (cmd == null) return;

            // The key is built from the thread that disposes the command, so the entry is removed
            // only when disposal happens on the thread that cached it.
            string cmdKey = Thread.CurrentThread.ManagedThreadId + "|" + cmd.CommandText.GetHashCode();
            lock (_cmdCache) {
                _cmdCache.Remove(cmdKey);
            }
        }
    }
}
