/*
 * Resets the databases after an import. It restores clean backups from the CleanExpressDb folder
 * next to the executable, then upgrades them from the clean backups' version to the previously
 * installed version. One connection to "master" on "NR2007" is used for the metadata restore and
 * then ten image restores. After that connection is disposed, the upgrader runs, and its 0–100
 * progress is scaled into the 85–99 range through _progressStart and _progressEnd. These fields
 * must be set before UpgradeDatabase is called. Exceptions from the restores or the upgrade are
 * not caught and pass to the caller.
 */
using System;
using System.IO;
using System.Reflection;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup
{
    public class RestoreCleanDatabaseCleanup : IDatabaseCleanup
    {
        /// <summary>
        /// Folder under the executable's directory that holds nrprofessional.bak and ImageDB1.bak
        /// through ImageDB10.bak.
        /// </summary>
        private const string CLEAN_DB_SUB_DIRECTORY = @"CleanExpressDb";

        private readonly IExpressUtil _expressUtil;
        private readonly IUpgrader _expressUpgrader;
        private readonly Version _previousVersion;
        /// <summary>
        /// Version of the clean backups, passed to the upgrader as the starting version.
        /// </summary>
        private readonly Version _cleanDbVersion = new Version("2.8.1");
        /// <summary>
        /// Both fields are 0 until Cleanup sets them, so any upgrader progress raised before then
        /// maps to 0%.
        /// </summary>
        private int _progressStart;
        private int _progressEnd;

        public event WorkflowProgressEventHandler ProgressChanged = delegate {};


        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreCleanDatabaseCleanup"/> class.
        /// </summary>
        /// <param name="expressUtil">The express util.</param>
        /// <param name="expressUpgrader">The express upgrader.</param>
        /// <param name="previousVersion">The previous version.</param>
        public RestoreCleanDatabaseCleanup(IExpressUtil expressUtil, IUpgrader expressUpgrader, Version previousVersion)
        {
            if (expressUtil == null) throw new ArgumentNullException("expressUtil");
            if (expressUpgrader == null) throw new ArgumentNullException("expressUpgrader");
            if (previousVersion == null) throw new ArgumentNullException("previousVersion");

            _expressUtil = expressUtil;
            _expressUpgrader = expressUpgrader;
            _previousVersion = previousVersion;

            // Upgrader progress is scaled by OnProgressChanged before it is passed on.
            _expressUpgrader.ProgressChanged += OnProgressChanged;
        }

        /// <summary>
        /// Cleanups operation has the db use can do after a import.  e.g. resetting the db.
        /// </summary>
        /// <returns></returns>
        public WorkflowResult Cleanup()
        {
            var expressDatabaseLocation = new ExpressDatabaseLocation("NR2007");
            var databaseLocation = new DirectoryInfo(expressDatabaseLocation.GetFilePath());

            var executable = Assembly.GetExecutingAssembly().CodeBase;
            var currentPath = Path.GetDirectoryName(executable).TrimStart(@"file:\".ToCharArray());
            var cleanDbPath = Path.Combine(currentPath, CLEAN_DB_SUB_DIRECTORY);

            NotifyProgressChanged(0, "Resetting metadata database");

            // The connection is opened once for all eleven restores and closed before the upgrade
            // runs.
            using (var connection = _expressUtil.GetSQLServerConnection("master", "NR2007"))
            {
                connection.Open();

                NotifyProgressChanged(10, "Restoring metadata");
                _expressUtil.RestoreNow(connection, databaseLocation, "nrprofessional", Path.Combine(cleanDbPath, "nrprofessional.bak"), false);

                const int imageStart = 5;
                const int numDbs = 10;

                for (int i = 1; i <= numDbs; i++) 
                {
                    // Image 1 reports 5% and image 10 reports 77%, both after the metadata step's
                    // 10%.
                    var progressPercent = imageStart + ((i - 1)*8);
                    NotifyProgressChanged(progressPercent, "Resetting image database " + i + " of " + numDbs);
                    _expressUtil.RestoreNow(connection, databaseLocation, "ImageDB" + i, Path.Combine(cleanDbPath, "ImageDB" + i + ".bak"), false);
                }
            }

            // These are set just before the upgrade, so the upgrader's 50% becomes 85 + 14 × 0.5 =
            // 92%.
            _progressStart = 85;
            _progressEnd = 99;
            _expressUpgrader.UpgradeDatabase(_cleanDbVersion, _previousVersion);

            NotifyProgressChanged(100, "Cleanup complete.");
            // The result is always Succeeded. Any failure surfaces as an exception instead.
            return new WorkflowResult {Result = Result.Succeeded, Message = "The databases were successfully dropped."};
        }

        private void OnProgressChanged(object sender, WorkflowProgressEventArgs e)
        {
            // The reported percent is mapped linearly into the current range and truncated to an
            // int. For example, 99% in the 85–99 range gives 98.86, which becomes 98.
            var relativeProgressPercent = _progressStart + (_progressEnd - _progressStart) * (e.ProgressPercent / 100.0f);
            var relativeMessage = new WorkflowProgressEventArgs((int)relativeProgressPercent, e.Description);

            ProgressChanged(sender, relativeMessage);
        }

        private void NotifyProgressChanged(int progressPercent, string description)
        {
            var progressArgs = new WorkflowProgressEventArgs(progressPercent, description);
            ProgressChanged(this, progressArgs);
        }
    }
}
