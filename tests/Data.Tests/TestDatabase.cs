/*
 * Shared helpers for the database tests. Fresh switches the program's default data folder to a new
 * temp folder and builds the database there. Scalar, Execute and Table each run one SQL statement
 * with parameters on the default connection. Test parallelization is turned off for the assembly
 * because these helpers change static state that every test reads: the data folder and the open
 * connections.
 */
using System;
using System.Data;
using System.IO;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Data.Tests
{
    /// <summary>
    /// Gives each test new database files in a folder of its own (the default database folder is
    /// pointed at it), made by the program's own DatabaseCreator.
    /// </summary>
    internal static class TestDatabase
    {
        public static string Fresh()
        {
            Assert.True(string.IsNullOrEmpty(ConfigFileManager.getValue(ConfigFileManager.sKEYVALUE_DatabaseLocation)),
                "The machine's config names a DatabaseLocation; the tests would use that folder.");

            // Connections are closed before the folder changes, so none stays open on the previous
            // test's files.
            DBConnection.CloseConnections();
            // The folder is named by a Guid under the temp path and ends in a separator, so
            // callers can append file names as in folder + "imagedb4.nwdb".
            string folder = Path.Combine(Path.GetTempPath(), "DataTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = folder;
            DatabaseCreator.CreateMissingDatabaseFiles();
            return folder;
        }

        /// <summary>
        /// Scalar, Execute and Table all use DBConnection.GetConnection() with no name, that is the
        /// default connection, never a named one such as imagedb7.
        /// </summary>
        public static object Scalar(string sql, params Parameter[] parameters)
        {
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.AddRange(parameters);
            return command.ExecuteScalar();
        }

        public static int Execute(string sql, params Parameter[] parameters)
        {
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.AddRange(parameters);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the result in a new DataTable filled through NeatDataAdapter.
        /// </summary>
        public static DataTable Table(string sql, params Parameter[] parameters)
        {
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.AddRange(parameters);
            var table = new DataTable();
            new NeatDataAdapter(command).Fill(table);
            return table;
        }
    }
}
