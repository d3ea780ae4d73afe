/*
 * Implements IDatabaseConnection by passing the database name to DBConnection.GetConnection.
 */
using System.Data;

namespace MiraTro.Components.Database
{
    internal class DatabaseConnection : IDatabaseConnection
    {
        public IDbConnection GetConnection(string databaseName)
        {
            return DBConnection.GetConnection(databaseName);
        }
    }
}
