/*
 * Upgrades the SQL Server Express metadata database nrprofessional from a fixed table of release
 * scripts. UpgradeDatabase first collects the scripts whose version is above the current version
 * and at or below the target. It then runs each one in table order through
 * IExpressUtil.ExecuteScript, taking the script text from ScriptManager by its Script key.
 * Progress is raised through ProgressChanged before each script and once at 100 after the last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Scripts;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade
{
    /// <summary>
    /// Brings the SQL Server Express metadata database forward by running, in order, each release's
    /// upgrade script newer than the current version and not newer than the target.
    /// </summary>
    public class SqlExpressUpgrader : IUpgrader
    {
        /// <summary>
        /// Every upgrade script runs against this database, the same name SqlExpressUtil uses as
        /// its main database.
        /// </summary>
        private const string DATABASE_NAME = "nrprofessional";

        /// <summary>
        /// Each script with the version it brings the database to, oldest first.
        /// </summary>
        private static readonly KeyValuePair<Version, Script>[] UpgradeScripts =
            {
                new KeyValuePair<Version, Script>(new Version(2, 1, 3), Script.Jasmyn_213),
                new KeyValuePair<Version, Script>(new Version(2, 5, 0), Script.Trynyty),
                new KeyValuePair<Version, Script>(new Version(2, 5, 5), Script.Trynyty_255),
                new KeyValuePair<Version, Script>(new Version(2, 7, 1), Script.Trynyty_271),
                new KeyValuePair<Version, Script>(new Version(2, 7, 5), Script.Trynyty_275),
                new KeyValuePair<Version, Script>(new Version(2, 8, 0), Script.Trynyty_280),
                new KeyValuePair<Version, Script>(new Version(2, 8, 1), Script.Trynyty_281),
                new KeyValuePair<Version, Script>(new Version(3, 0, 3), Script.Mysty_303),
                new KeyValuePair<Version, Script>(new Version(3, 0, 4), Script.Mysty_304),
                new KeyValuePair<Version, Script>(new Version(3, 1, 0), Script.Mysty_31),
                new KeyValuePair<Version, Script>(new Version(4, 0, 0), Script.Mysty_40),
                new KeyValuePair<Version, Script>(new Version(4, 0, 8), Script.Mysty_408),
                new KeyValuePair<Version, Script>(new Version(4, 1, 1), Script.Mysty_411),
                new KeyValuePair<Version, Script>(new Version(4, 5, 1), Script.Mysty_451),
                new KeyValuePair<Version, Script>(new Version(4, 5, 2), Script.Mysty_452),
                new KeyValuePair<Version, Script>(new Version(4, 6, 1), Script.Mysty_461),
                new KeyValuePair<Version, Script>(new Version(4, 7, 1), Script.Mysty_471)
            };

        private readonly IExpressUtil _expressUtil;
        private readonly IFileUtilities _fileUtilities;
        private readonly DirectoryInfo _updateFolder;

        public event WorkflowProgressEventHandler ProgressChanged = delegate { };

        public SqlExpressUpgrader(IExpressUtil expressUtil, IFileUtilities fileUtilities, DirectoryInfo updateFolder)
        {
            if (expressUtil == null) throw new ArgumentNullException("expressUtil");
            if (fileUtilities == null) throw new ArgumentNullException("fileUtilities");
            if (updateFolder == null) throw new ArgumentNullException("updateFolder");

            _expressUtil = expressUtil;
            _fileUtilities = fileUtilities;
            _updateFolder = updateFolder;
        }

        public void UpgradeDatabase(IComparable<Version> currentVersion, IComparable<Version> versionToUpgradeTo)
        {
            var scripts = new List<KeyValuePair<Version, Script>>();
            foreach (var upgradeScript in UpgradeScripts)
            {
                // The lower bound is exclusive and the upper bound inclusive. Upgrading from 4.5.1
                // to 4.6.1 selects 4.5.2 and 4.6.1 but not 4.5.1.
                if (currentVersion.CompareTo(upgradeScript.Key) < 0 && versionToUpgradeTo.CompareTo(upgradeScript.Key) >= 0)
                {
                    scripts.Add(upgradeScript);
                }
            }

            for (int i = 0; i < scripts.Count; i++)
            {
                // The percent is computed before each script runs, using integer division. With
                // three scripts the reports are 0, 33 and 66, and 100 comes only after the loop.
                // With no scripts the loop body never runs, so there is no division by zero.
                NotifyProgressChanged(i * 100 / scripts.Count, "Upgrading database to version " + scripts[i].Key);
                // A script that throws stops the loop here. Later scripts are not run and the 100
                // report is not raised, while scripts run before it stay applied.
                _expressUtil.ExecuteScript(ScriptManager.GetScript(scripts[i].Value), DATABASE_NAME);
            }
            NotifyProgressChanged(100, "Database upgrade complete.");
        }

        private void NotifyProgressChanged(int progressPercent, string description)
        {
            ProgressChanged(this, new WorkflowProgressEventArgs(progressPercent, description));
        }
    }
}
