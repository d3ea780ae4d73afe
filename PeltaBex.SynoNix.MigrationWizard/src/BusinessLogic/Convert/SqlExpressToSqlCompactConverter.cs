/*
 * Turns the restored SQL Server Express databases into SQL Server Compact files in a fixed order,
 * reporting percentages through ProgressChanged. ConvertSQLExpressToCE first empties the target
 * directory and creates every Compact file, since each sync needs its target to exist. It then
 * syncs the metadata database into the first main file, and each image database into the image
 * file at the same position. The first failure throws, leaving later databases unconverted.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    /// <summary>
    /// Copies the restored SQL Server Express databases into new SQL Server Compact files: the
    /// metadata database nrprofessional into the main file, ImageDB1-10 into imagedb1-10.
    /// </summary>
    public class SqlExpressToSqlCompactConverter : ISqlExpressToSqlCompactConverter
    {
        private const string INSTANCE_NAME = "NR2007";

        private readonly IDatabaseLocation _compactDatabaseLocation;
        private readonly SqlExpressUtil _expressUtil;
        private readonly SqlCompactUtil _compactUtil;
        private readonly IFileUtilities _fileUtilities;

        /// <summary>
        /// Starts with an empty handler so raising the event never meets null, even with no
        /// subscribers.
        /// </summary>
        public event WorkflowProgressEventHandler ProgressChanged = delegate { };

        public SqlExpressToSqlCompactConverter(IDatabaseLocation compactDatabaseLocation, SqlExpressUtil expressUtil, SqlCompactUtil compactUtil, IFileUtilities fileUtilities)
        {
            if (compactDatabaseLocation == null) throw new ArgumentNullException("compactDatabaseLocation");
            if (expressUtil == null) throw new ArgumentNullException("expressUtil");
            if (compactUtil == null) throw new ArgumentNullException("compactUtil");
            if (fileUtilities == null) throw new ArgumentNullException("fileUtilities");

            _compactDatabaseLocation = compactDatabaseLocation;
            _expressUtil = expressUtil;
            _compactUtil = compactUtil;
            _fileUtilities = fileUtilities;
        }

        public void ConvertSQLExpressToCE()
        {
            NotifyProgressChanged(0, "Creating the new databases.");
            _fileUtilities.EnsureCleanDirectoryExists(new System.IO.DirectoryInfo(_compactDatabaseLocation.GetFilePath()));
            foreach (var file in _compactDatabaseLocation.AllFiles)
            {
                _compactUtil.CreateDatabase(file);
            }

            NotifyProgressChanged(5, "Converting metadata.");
            var metadataAgent = new SynonixSyncAgent(
                ServerConnectionString("nrprofessional"),
                _compactUtil.GetConnectionString(_compactDatabaseLocation.MainDataFiles[0]));
            // A false result from SafeSync aborts the run before any image database is touched.
            if (!metadataAgent.SafeSync())
            {
                throw new Exception("Not all metadata could be converted.");
            }

            // Image databases share 40-100%, 6 points each.
            var imageFiles = _compactDatabaseLocation.ImageDataFiles;
            // i runs from 1 so it can name ImageDB1 onward, while imageFiles[i - 1] picks the
            // matching file. Progress is 40 + (i - 1) * 6: 40 for the first database and 94 for
            // the tenth, before the final 100.
            for (int i = 1; i <= imageFiles.Count; i++)
            {
                NotifyProgressChanged(40 + ((i - 1) * 6), "Converting image database " + i + " of " + imageFiles.Count);
                var imageAgent = new ImageDBSyncAgent(ServerConnectionString("ImageDB" + i), _compactUtil.GetConnectionString(imageFiles[i - 1]));
                // Any row that failed to download counts as a failure, and the exception ends the
                // loop there.
                if (imageAgent.Synchronize().DownloadChangesFailed != 0)
                {
                    throw new Exception("Not all images of image database " + i + " could be converted.");
                }
            }

            NotifyProgressChanged(100, "Conversion complete.");
        }

        private string ServerConnectionString(string databaseName)
        {
            // Only the string leaves this method; the connection object is disposed before return.
            using (var connection = _expressUtil.GetSQLServerConnection(databaseName, INSTANCE_NAME))
            {
                return connection.ConnectionString;
            }
        }

        private void NotifyProgressChanged(int progressPercent, string description)
        {
            ProgressChanged(this, new WorkflowProgressEventArgs(progressPercent, description));
        }
    }
}
