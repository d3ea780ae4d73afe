/*
 * Takes its folder from the DatabaseLocation config value, falling back to a default, and names
 * each file after an entry of DatabaseNames.DbNames with the .nwdb extension.
 */
using System.Collections.Generic;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;

namespace MiraTro.Components.Database {
    public class CompactDatabaseLocation : BaseDatabaseLocation {
        public const string DBFileExtension = ".nwdb";

        public override string GetFilePath() {
            return ConfigFileManager.getValue("DatabaseLocation", ccNameFactory.DEFAULT_DB_DATA_FOLDER);
        }

        public override List<string> GetFileNames() {
            var fileNames = new List<string>();

            foreach (string dbName in DatabaseNames.DbNames) {
                fileNames.Add(dbName + DBFileExtension);
            }

            return fileNames;
        }

        /// <summary>
        /// Applies the same naming rule to a single database name.
        /// </summary>
        public string GetFileName(string dbName) {
            return dbName + DBFileExtension;
        }
    }
}
