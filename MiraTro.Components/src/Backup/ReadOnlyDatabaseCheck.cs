/*
 * Reports whether any database file is marked read-only, checking the database location's files
 * one by one through the file utilities.
 */
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Database;
using MiraTro.Components.IO;

namespace MiraTro.Components.Backup
{
    class ReadOnlyDatabaseCheck : IReadOnlyDatabaseCheck
    {
        private readonly IDatabaseLocation _databaseLocation;
        private readonly IFileUtilities _fileUtilities;

        public ReadOnlyDatabaseCheck(IDatabaseLocation databaseLocation, IFileUtilities fileUtilities)
        {
            _databaseLocation = databaseLocation;
            _fileUtilities = fileUtilities;
        }

        public bool ThereAreReadOnlyDatabaseFiles()
        {
            var result = false;
            // The loop stops at the first read-only file, and an empty file list gives false.
            foreach (var file in _databaseLocation.AllFiles)
            {
                if (_fileUtilities.FileIsReadOnly(file))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
