/*
 * Reports whether any file of a database location is marked read-only.
 */
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    internal class ReadOnlyDatabaseCheck : IReadOnlyDatabaseCheck
    {
        private readonly IFileUtilities _fileUtilities;

        public ReadOnlyDatabaseCheck(IFileUtilities fileUtilities) {
            _fileUtilities = fileUtilities;
        }

        /// <summary>
        /// Tests each full path from AllFiles in order and stops at the first read-only file; an
        /// empty list gives false.
        /// </summary>
        public bool ThereAreReadOnlyDatabaseFiles(IDatabaseLocation databaseLocation) {
            bool thereAnyReadOnlyDatabaseFiles = false;
            foreach (var databaseFile in databaseLocation.AllFiles) {
                if (_fileUtilities.FileIsReadOnly(databaseFile)) {
                    thereAnyReadOnlyDatabaseFiles = true;
                    break;
                }
            }
            return thereAnyReadOnlyDatabaseFiles;
        }
    }
}
