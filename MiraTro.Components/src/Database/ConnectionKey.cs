/*
 * Pairs a database path with a thread id; default struct equality compares both fields.
 */
namespace MiraTro.Components.Database {
    public struct ConnectionKey {
        public string _dbPath;
        public int _threadId;

        public ConnectionKey(string dbPath, int threadId) {
            _dbPath = dbPath;
            _threadId = threadId;
        }
    }
}
