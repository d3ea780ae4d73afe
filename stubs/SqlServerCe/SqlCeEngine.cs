// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeEngine and RepairOption):
// creates, shrinks, compacts and repairs SQLite database files.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows = 0,
        RecoverCorruptedRows = 1,
        RecoverAllPossibleRows = 2,
        RecoverAllOrFail = 3
    }

    public sealed partial class SqlCeEngine : IDisposable
    {
        public SqlCeEngine()
        {
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        private string FilePath
        {
            get
            {
                string path = SqlCeConnection.GetFilePath(LocalConnectionString ?? "");
                if (path.Length == 0)
                {
                    throw new InvalidOperationException("The LocalConnectionString has no Data Source.");
                }
                return path;
            }
        }

        /// <summary>Creates an empty database file; an existing file is refused.</summary>
        public void CreateDatabase()
        {
            string path = FilePath;
            if (File.Exists(path))
            {
                throw new SqlCeException("The database file already exists. [ File name = " + path + " ]", 25114);
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(folder))
            {
                throw new SqlCeException("The path is not valid. Check the directory for the database. [ Path = " + path + " ]", 25009);
            }
            using (var connection = OpenSqlite(path))
            {
                Run(connection, "PRAGMA user_version = 1");
            }
        }

        /// <summary>Gives the free pages of the file back to the file system.</summary>
        public void Shrink()
        {
            using (var connection = OpenExisting(FilePath))
            {
                Run(connection, "VACUUM");
            }
        }

        /// <summary>
        /// Rewrites the database without free space, into the file of destConnection, or in place
        /// when that is empty or names the same file.
        /// </summary>
        public void Compact(string destConnection)
        {
            string path = FilePath;
            string destination = string.IsNullOrEmpty(destConnection) ? "" : SqlCeConnection.GetFilePath(destConnection);
            using (var connection = OpenExisting(path))
            {
                if (destination.Length == 0 || SameFile(path, destination))
                {
                    Run(connection, "VACUUM");
                    return;
                }
                if (File.Exists(destination))
                {
                    throw new SqlCeException("The database file already exists. [ File name = " + destination + " ]", 25114);
                }
                Run(connection, "VACUUM INTO '" + destination.Replace("'", "''") + "'");
            }
        }

        /// <summary>
        /// Copies every readable row of every table into a new file, which then replaces the
        /// database (or becomes destConnection's file). Rows that cannot be read are left out,
        /// except with RecoverAllOrFail, which fails instead.
        /// </summary>
        public void Repair(string destConnection, RepairOption options)
        {
            string path = FilePath;
            string destination = string.IsNullOrEmpty(destConnection) ? path : SqlCeConnection.GetFilePath(destConnection);
            string rebuilt = path + ".repair";
            if (File.Exists(rebuilt)) File.Delete(rebuilt);

            using (var source = OpenExisting(path))
            {
                var objects = new List<string[]>();
                using (var cmd = source.CreateCommand())
                {
                    cmd.CommandText = "SELECT type, name, sql FROM sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite_%' ORDER BY CASE type WHEN 'table' THEN 0 ELSE 1 END";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            objects.Add(new[] { reader.GetString(0), reader.GetString(1), reader.GetString(2) });
                        }
                    }
                }

                Run(source, "ATTACH DATABASE '" + rebuilt.Replace("'", "''") + "' AS repaired");
                try
                {
                    foreach (var o in objects)
                    {
                        // The statement that made the object makes it again in the new file.
                        Run(source, InsertSchema(o[2], o[0], o[1]));
                        if (o[0] == "table")
                        {
                            CopyRows(source, o[1], options);
                        }
                    }
                    Run(source, "PRAGMA repaired.user_version = 1");
                }
                finally
                {
                    Run(source, "DETACH DATABASE repaired");
                }
            }

            // Copying over the old file keeps it the same file for anything that has it open.
            File.Copy(rebuilt, destination, true);
            File.Delete(rebuilt);
        }

        public void Dispose()
        {
        }

        #region Helpers

        private static void CopyRows(SqliteConnection source, string table, RepairOption options)
        {
            string quoted = "\"" + table.Replace("\"", "\"\"") + "\"";
            try
            {
                Run(source, "INSERT INTO repaired." + quoted + " SELECT * FROM main." + quoted);
                return;
            }
            catch (SqliteException)
            {
                // Only RecoverAllOrFail is treated differently here. DeleteCorruptedRows,
                // RecoverCorruptedRows and RecoverAllPossibleRows all go on to the row-by-row copy
                // below and drop whatever rows fail. SQL Server Compact, by contrast, tries to
                // recover data from corrupted pages when given the Recover options rather than
                // dropping it.
                if (options == RepairOption.RecoverAllOrFail) throw;
            }

            // The table cannot be read whole: take it row by row and leave out what fails.
            Run(source, "DELETE FROM repaired." + quoted);
            var rowIds = new List<long>();
            try
            {
                using (var cmd = source.CreateCommand())
                {
                    cmd.CommandText = "SELECT rowid FROM main." + quoted;
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read()) rowIds.Add(reader.GetInt64(0));
                    }
                }
            }
            catch (SqliteException)
            {
            }
            foreach (long rowId in rowIds)
            {
                try
                {
                    Run(source, "INSERT INTO repaired." + quoted + " SELECT * FROM main." + quoted + " WHERE rowid = " + rowId);
                }
                catch (SqliteException)
                {
                }
            }
        }

        private static string InsertSchema(string sql, string type, string name)
        {
            // "CREATE TABLE x", "CREATE UNIQUE INDEX x", ... become "... repaired.x".
            string keyword = type.ToUpperInvariant();
            int at = sql.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);
            int nameAt = at + keyword.Length;
            string rest = sql.Substring(nameAt).TrimStart();
            if (rest.StartsWith("IF NOT EXISTS", StringComparison.OrdinalIgnoreCase))
            {
                rest = rest.Substring(13).TrimStart();
            }
            return sql.Substring(0, nameAt) + " repaired." + rest;
        }

        private static bool SameFile(string a, string b)
        {
            return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.Ordinal);
        }

        private static SqliteConnection OpenExisting(string path)
        {
            if (!File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046);
            }
            return OpenSqlite(path);
        }

        private static SqliteConnection OpenSqlite(string path)
        {
            var connection = new SqliteConnection(SqlCeConnection.GetSqliteConnectionString(path));
            try
            {
                connection.Open();
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw new SqlCeException(e);
            }
            return connection;
        }

        private static void Run(SqliteConnection connection, string sql)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
