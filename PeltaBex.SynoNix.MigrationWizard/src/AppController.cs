/*
 * Runs the wizard's startup sequence. It parses the arguments, stops if a registered older
 * application is running, then takes one of two paths depending on whether an older installation
 * is found. With an installation, it analyzes the existing database and sets the "Delay" config
 * value to "R" to hold off automatic backups. It may then back up the existing data and offer that
 * backup for migration, and it builds a cleanup that restores clean databases and upgrades them.
 * Without an installation, it builds a cleanup that drops databases. Both paths end in the
 * migration dialog.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Properties;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using PeltaBex.SynoNix.MigrationWizard.Views;

namespace PeltaBex.SynoNix.MigrationWizard
{
    internal class AppController
    {
        /// <summary>
        /// Each failed check shows a message box and returns. The running-application check comes
        /// before any database or config work.
        /// </summary>
        public void Execute(string[] args)
        {
            var backupFileName = string.Empty;
            // This is set by /FORCE, but the database analysis result replaces it whenever an
            // older installation is found. The no-installation path never reads it.
            var forceMigrationWithExistingData = false;

            try
            {
                ParseArguments(args, ref backupFileName, ref forceMigrationWithExistingData);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Argument Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var previousAppFinder = new PreviousApplicationFinder();
            // Both applications are registered before the running and installed lookups below,
            // which search among them.
            previousAppFinder.RegisterApplication(new ApplicationInfo("SynoNix", "SOFTWARE\\The PeltaBex\\SynoNix", "Version", "SynoNix.exe"));
            previousAppFinder.RegisterApplication(new ApplicationInfo("MiraTro Professional", "SOFTWARE\\MiraTro\\Professional", "Version", "MiraTro.exe"));

            var expressUtil = new SqlExpressUtil();
            IDatabaseCleanup cleanup;
            IServiceController controller;

            var runningApp = previousAppFinder.FindRunningApplication();
            if (runningApp != null)
            {
                MessageBox.Show(runningApp.AppName + " is currently running.  Please close it and re-run the " + Program.AssemblyTitle + ".", "Application Running", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // A non-null result selects the restore-and-upgrade path. A null result selects the
            // drop-databases branch.
            var installedApp = previousAppFinder.FindInstalledApplication(PreviousApplicationFinder.FirstSqlExpressVersion, PreviousApplicationFinder.FirstSqlCompactVersion);
            if (installedApp != null)
            {
                try
                {
                    // If the controller cannot be built, the wizard ends here, before the config
                    // file is touched.
                    controller = new SystemServiceSQLServiceController(installedApp.InstalledVersion);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There was an unexpected error instantiating the database service controller: " + ex.Message + "  Please try restarting your machine and trying again.  If the problem persists, please contact Customer Support.  The " + Program.AssemblyTitle + " will now exit.", "Error Analyzing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The analysis dialog is modal. A non-null Error ends the wizard, and IsDataClean
                // decides whether the backup prompt below is skipped.
                using (var analysisView = new DatabaseAnalysisView(expressUtil, controller))
                {
                    analysisView.ShowDialog();
                    if (analysisView.Error != null)
                    {
                        MessageBox.Show("There was an unexpected error analyzing the database: " + analysisView.Error.Message + "  The " + Program.AssemblyTitle + " will now exit.", "Error Analyzing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    forceMigrationWithExistingData = analysisView.IsDataClean;
                }

                // The config is reloaded so that the "Delay" read below comes from the current
                // file. The value "R" is the same marker this method writes next, and the message
                // treats it as a backup in progress.
                ConfigFileManager.ReloadFile();
                if (ConfigFileManager.getValue("Delay").Equals("R"))
                {
                    MessageBox.Show("An automatic backup is currently in progress.  Please wait several minutes and then try running the " + Program.AssemblyTitle + " again.", "Automatic Backup In Progress", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // From here on, every exit must put "Delay" back to "N". The early returns below
                // do it by hand, and the finally block does it through AutoBackupDisabled.
                ConfigFileManager.setValue("Delay", "R");
                Program.AutoBackupDisabled = true;

                // Clean data, as reported by the analysis, skips both the backup and the question
                // about migrating it.
                if (!forceMigrationWithExistingData)
                {
                    try
                    {
                        // Cancel throws, and the catch turns that into an exit.
                        PromptUserAboutMigratingExistingData();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Existing data must be backed up before continuing.  The " + Program.AssemblyTitle + " will now exit.", "Existing Data Backup Required");
                        ConfigFileManager.setValue("Delay", "N");
                        return;
                    }

                    try
                    {
                        // This throws if the backup dialog is cancelled. A returned path whose
                        // file does not exist is also treated as a failed backup.
                        var existingDataBackupFile = BackupExistingSqlExpressData(previousAppFinder, installedApp);
                        if (!File.Exists(existingDataBackupFile))
                        {
                            MessageBox.Show("Existing data must be backed up before continuing.  The " + Program.AssemblyTitle + " will now exit.", "Existing Data Backup Required");
                            ConfigFileManager.setValue("Delay", "N");
                            return;
                        }

                        // Yes replaces any .nrbak path from the command line with the fresh
                        // backup. No keeps the command-line path, which may be empty.
                        if (AskIfUserWishesToMigrateExistingData())
                        {
                            backupFileName = existingDataBackupFile;
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure during the backup or the question ends the wizard after
                        // resetting "Delay", with no message shown here.
                        ConfigFileManager.setValue("Delay", "N");
                        return;
                    }
                }

                var fileUtilities = new FileUtilities();
                var upgrader = new SqlExpressUpgrader(expressUtil, fileUtilities, new DirectoryInfo(ccNameFactory.TEMP_SQL_UPDATE_FOLDER));
                // After migration, this cleanup restores clean databases and upgrades them to the
                // installed version.
                cleanup = new RestoreCleanDatabaseCleanup(expressUtil, upgrader, installedApp.InstalledVersion);
            }
            else
            {
                // With no older installation, the databases are dropped instead of restored.
                controller = new CommandLineSQLServiceController();
                cleanup = new DropDatabasesCleanup(expressUtil, controller);
            }

            try
            {
                LaunchDatabaseMigratorView(backupFileName, controller, cleanup, previousAppFinder);
            }
            finally
            {
                if (Program.AutoBackupDisabled)
                {
                    ConfigFileManager.setValue("Delay", "N");
                }
            }
        }

        /// <summary>
        /// Only Yes returns true. Closing the box any other way counts as No.
        /// </summary>
        private static bool AskIfUserWishesToMigrateExistingData()
        {
            var result = MessageBox.Show("Would you like to migrate the backup of your existing data that was just created?", "Migrate Existing Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Cancel throws instead of returning a value, so Execute's catch handles it. OK returns
        /// normally.
        /// </summary>
        private static void PromptUserAboutMigratingExistingData()
        {
            var result = MessageBox.Show("Existing data has been found and must be backed up before continuing with the migration process.", "Existing Data Backup Required", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                throw new Exception("The user opted to cancel backing up existing data.");
            }
        }

        /// <summary>
        /// Accepts at most two arguments: the flag /FORCE (any case) and one .nrbak path. Anything
        /// else throws ArgumentException, which Execute shows to the user.
        /// </summary>
        private static void ParseArguments(string[] args, ref string backupFileName, ref bool forceMigrationWithExistingData)
        {
            // With no arguments the loop does not run, so these defaults are the result.
            if (args.Length <= 0)
            {
                backupFileName = string.Empty;
                forceMigrationWithExistingData = false;
            }

            // For example, "/FORCE a.nrbak extra" fails here before any file checks.
            if (args.Length > 2)
            {
                throw new ArgumentException("There are more arguments than expected.  Please check your argument usage and try again.");
            }

            var foundFileArg = false;

            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                // The flag ignores case and may repeat. For example, "/force /FORCE" passes, with
                // no file set.
                if (arg.ToUpper().Equals("/FORCE"))
                {
                    forceMigrationWithExistingData = true;
                }
                else 
                {
                    // For example, "a.nrbak b.nrbak" throws on the second name.
                    if (foundFileArg)
                    {
                        throw new ArgumentException("There were two arguments found that were non-flag arguments.  Please double check your argument usage and try again."); 
                    }

                    foundFileArg = true;

                    // A bare file name, with no directory part, is resolved against the
                    // executable's folder, not the working directory. For example, "data.nrbak"
                    // becomes "<exe dir>\data.nrbak".
                    if (Path.GetFileName(arg).Equals(arg))
                    {
                        arg = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), arg);
                    }

                    // Existence is checked before the extension, so a missing file with a wrong
                    // extension reports "could not be found".
                    if (!File.Exists(arg))
                    {
                        throw new ArgumentException("The file passed in could not be found.  Please verify the file path and try again.");
                    }

                    // The extension test ignores case, so ".NRBAK" is accepted.
                    if (!Path.GetExtension(arg).ToUpper().Equals(".nrbak".ToUpper()))
                    {
                        throw new ArgumentException("The file passed in does not have a valid SynoNix backup file extension.  Please check the file and try again.");
                    }

                    backupFileName = arg;
                }
            }
        }

        /// <summary>
        /// The pre-save, stop and restart steps are all no-ops. A new controller is built for the
        /// installed version. A Cancel result throws; otherwise the view's BackupFilePath is
        /// returned for Execute to check.
        /// </summary>
        private static string BackupExistingSqlExpressData(PreviousApplicationFinder previousAppFinder, ApplicationInfo previousApp)
        {
            var dataToPersist = new NoDataToPersistBeforeBackup();
            var activitiesToStop = new NoDatabaseActivitiesToStop();
            var activitiesToRestart = new NoDatabaseActivitiesToRestart();
            var serviceController = new SystemServiceSQLServiceController(previousApp.InstalledVersion);

            var backupView = new DatabaseBackupView(serviceController, dataToPersist, activitiesToStop, activitiesToRestart, previousApp.InstalledVersion, previousAppFinder);
            var result = backupView.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                throw new Exception("There was an problem with the database backup.");
            }

            return backupView.BackupFilePath;
        }

        private static void LaunchDatabaseMigratorView(string backupFileName, IServiceController controller, IDatabaseCleanup cleanup, PreviousApplicationFinder previousAppFinder)
        {
            // The migration dialog receives the chosen backup file, which may be empty, and the
            // cleanup for the selected path.
            var migrationView = new BackupMigrationView(controller, cleanup, previousAppFinder)
            {
                RestoreCompleteMessage = string.Format(Resources.MigrationWizardComplete, "SynoNix v4.7.7 or later"),
                BackupFileName = backupFileName
            };
            // The dialog result is not read.
            migrationView.ShowDialog();
        }
    }
}
