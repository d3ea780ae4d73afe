using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;
using MiraTro.Components.Branding;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Database
{
    /// <summary>
    /// Makes the database files a new installation lacks: each missing file in the database
    /// folder is created and filled by its schema script (Schema\neatworks.sql for the main
    /// database, Schema\imagedb.sql for the image databases), which ships beside the program.
    /// Files that exist are left as they are.
    /// </summary>
    public static class DatabaseCreator
    {
        public const string SCHEMA_FOLDER = "Schema";
        public const string MAIN_SCHEMA_FILE = "neatworks.sql";
        public const string IMAGE_SCHEMA_FILE = "imagedb.sql";

        /// <summary>
        /// Creates the database folder and every database file that is not there yet.
        /// </summary>
        public static void CreateMissingDatabaseFiles()
        {
            var location = new CompactDatabaseLocation();
            string folder = location.GetFilePath();
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            foreach (string dbName in DatabaseNames.DbNames)
            {
                string file = folder + location.GetFileName(dbName);
                if (File.Exists(file))
                {
                    continue;
                }

                string script = dbName == DatabaseNames.NeatWorks ? MAIN_SCHEMA_FILE : IMAGE_SCHEMA_FILE;
                CreateDatabaseFile(file, File.ReadAllText(Path.Combine(Path.Combine(ccNameFactory.PROGRAM_FILES_FOLDER, SCHEMA_FOLDER), script)));
            }
        }

        /// <summary>
        /// Runs the script's statements (each ends with ";" at the end of a line) in one
        /// transaction; a file whose script fails is removed again.
        /// </summary>
        private static void CreateDatabaseFile(string file, string script)
        {
            string connectionString = "Data Source=" + file + ";Password=" + DatabasePasswords.DatabaseConnectionPassword + ";";
            using (var engine = new SqlCeEngine(connectionString))
            {
                engine.CreateDatabase();
            }

            try
            {
                using (var connection = new SqlCeConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCeTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (string statement in Regex.Split(script, @";[ \t]*\r?\n"))
                        {
                            if (Regex.Replace(statement, @"--[^\n]*", "").Trim().Length == 0)
                            {
                                continue;
                            }
                            using (var command = new SqlCeCommand(statement, connection, transaction))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception)
            {
                File.Delete(file);
                throw;
            }
        }
    }
}
