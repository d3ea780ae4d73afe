// Stand-in for SQLDMO (COM SQL Distributed Management Objects): Backup, a full database backup to a
// disk file, run as a BACKUP DATABASE statement on the connected server.
using System.Data.SqlClient;

namespace SQLDMO
{
    public enum SQLDMO_BACKUP_TYPE
    {
        SQLDMOBackup_Database = 0
    }

    public class Backup
    {
        public SQLDMO_BACKUP_TYPE Action { get; set; }

        public string Database { get; set; }

        /// <summary>
        /// The target file in SQLDMO's device-list form, "[C:\path\file.bak]".
        /// </summary>
        public string Files { get; set; }

        /// <summary>
        /// Overwrites the backup sets already in the file (WITH INIT).
        /// </summary>
        public bool Initialize { get; set; }

        public void SQLBackup(_SQLServer ServerObject)
        {
            var command = new SqlCommand(
                "BACKUP DATABASE @database TO DISK = @file" + (Initialize ? " WITH INIT" : ""),
                ((SQLServer)ServerObject).Connection);
            command.CommandTimeout = 0;
            command.Parameters.AddWithValue("@database", Database);
            command.Parameters.AddWithValue("@file", Files.Trim('[', ']'));
            command.ExecuteNonQuery();
        }
    }
}
