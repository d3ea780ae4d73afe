using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    /// <summary>
    /// Location of the .bak files written during a backup; the constructor argument is the
    /// directory, not a database name.
    /// </summary>
    public class ExpressBackupDatabaseLocation : BaseDatabaseLocation
    {
        private readonly string _databaseName;

        public ExpressBackupDatabaseLocation(string databaseName) {
            _databaseName = databaseName;
        }

        public override string GetFilePath() {
            return _databaseName;
        }

        /// <summary>
        /// These files are archived by NrbakBackup and restored by NrbakRestore; a database backed
        /// up under another name (such as NRQueue) is archived on its own and is not in this list.
        /// </summary>
        public override List<string> GetFileNames() {
            return new List<string>
            {
                "nrprofessional.bak",
                "ImageDB1.bak",
                "ImageDB2.bak",
                "ImageDB3.bak",
                "ImageDB4.bak",
                "ImageDB5.bak",
                "ImageDB6.bak",
                "ImageDB7.bak",
                "ImageDB8.bak",
                "ImageDB9.bak",
                "ImageDB10.bak"
		    };
        }
    }
}
