/*
 * Describes a database kept as files in one location. GetFilePath returns the constructor's path
 * unchanged, and file names are built by appending the .nwdb extension to each name in
 * DatabaseNames.DbNames.
 */
using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public class CompactDatabaseLocation : BaseDatabaseLocation
    {
        public const string DBFileExtension = ".nwdb";
        public const string CabinetFileExtension = ".nwcab";

        private readonly string _databaseLocation;

        public CompactDatabaseLocation(string databaseLocation)
        {
            _databaseLocation = databaseLocation;
        }

        public override string GetFilePath()
        {
            return _databaseLocation;
        }

        public override List<string> GetFileNames()
        {
            // A new list is built on each call, so callers may change it freely; its order follows
            // DbNames.
            var dbFileNames = new List<string>();
            foreach (var name in DatabaseNames.DbNames)
            {
                dbFileNames.Add(name + DBFileExtension);
            }
            return dbFileNames;
        }

        public string GetFileName(string dbName)
        {
            return dbName + DBFileExtension;
        }
    }
}
