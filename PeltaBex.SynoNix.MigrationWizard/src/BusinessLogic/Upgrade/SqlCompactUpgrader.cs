/*
 * Upgrades the SQL Server Compact metadata database by running each embedded script whose version
 * is above the current version and at or below the target. Each chosen script's text is split on
 * GO lines and the blank pieces are dropped. The remaining statements go to SqlCompactUtil, which
 * runs them in one transaction against the first main data file of the database location. Progress
 * is raised through ProgressChanged at 0, at 50 for each script run, and at 100 when done.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PeltaBex.SynoNix.MigrationWizard.Scripts;
using PeltaBex.SynoNix.MigrationWizard.Scripts.Resources;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade
{
    /// <summary>
    /// Brings the converted SQL Server Compact metadata database forward. Each script's statements
    /// (separated by GO lines) run in one transaction.
    /// </summary>
    public class SqlCompactUpgrader : IUpgrader
    {
        /// <summary>
        /// Multiline makes ^ and $ match at each line break, so only a line holding nothing but GO
        /// splits the script. A GO inside a statement's text does not.
        /// </summary>
        private static readonly Regex StatementSeparator = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        private readonly SqlCompactUtil _compactUtil;
        private readonly IDatabaseLocation _databaseLocation;

        public event WorkflowProgressEventHandler ProgressChanged = delegate { };

        public SqlCompactUpgrader(SqlCompactUtil compactUtil, IDatabaseLocation databaseLocation)
        {
            if (compactUtil == null) throw new ArgumentNullException("compactUtil");
            if (databaseLocation == null) throw new ArgumentNullException("databaseLocation");

            _compactUtil = compactUtil;
            _databaseLocation = databaseLocation;
        }

        /// <summary>
        /// Each script with the version it brings the database to, oldest first.
        /// </summary>
        private static IEnumerable<SqlCeScript> UpgradeScripts
        {
            // UpgradeDatabase parses Version with System.Version, so it must be a dotted number
            // string such as 4.7.7.
            get { yield return new SqlCeScript { Version = "4.7.7", Sql = ScriptResources.synonix_4_7 }; }
        }

        public void UpgradeDatabase(IComparable<Version> currentVersion, IComparable<Version> versionToUpgradeTo)
        {
            NotifyProgressChanged(0, "Upgrading database.");
            foreach (var script in UpgradeScripts)
            {
                var version = new Version(script.Version);
                // A script runs only if currentVersion is strictly below its version and the
                // target is at or above it. Upgrading from 4.7.1 to 4.7.7 runs the 4.7.7 script,
                // while 4.7.7 to 4.7.7 runs nothing.
                if (currentVersion.CompareTo(version) < 0 && versionToUpgradeTo.CompareTo(version) >= 0)
                {
                    NotifyProgressChanged(50, "Upgrading database to version " + script.Version);
                    var statements = new List<string>();
                    foreach (var statement in StatementSeparator.Split(script.Sql))
                    {
                        // Split leaves empty or whitespace-only pieces around each GO line and at
                        // the ends of the text. Skipping them means no empty command is sent.
                        if (statement.Trim().Length > 0)
                        {
                            statements.Add(statement);
                        }
                    }
                    // If any statement fails, the whole script is rolled back and the exception
                    // propagates. The loop then stops, so later scripts and the 100 report do not
                    // happen.
                    _compactUtil.ExecuteSqlStatementsInTransaction(_databaseLocation.MainDataFiles[0], statements);
                }
            }
            NotifyProgressChanged(100, "Database upgrade complete.");
        }

        private void NotifyProgressChanged(int progressPercent, string description)
        {
            ProgressChanged(this, new WorkflowProgressEventArgs(progressPercent, description));
        }
    }
}
