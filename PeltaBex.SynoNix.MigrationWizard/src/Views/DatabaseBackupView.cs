/*
 * Backs up the installed older program's data to an .nrbak file as the view of
 * DatabaseBackupPresenter. The constructor links a prerequisite check into an NrbakBackup wrapped
 * in BackgroundBackup. The check is given a disk-space check and the stop-activities and
 * persist-data collaborators. The constructor also fills BackupSettings from the installed version
 * and fixed names, and proposes a default file in My Documents. Clicks go to the presenter, which
 * sets progress, status and button states through properties passed to the UI thread by
 * OnUiThread. The presenter ends the dialog through RunSuccessfulBackupWorkflow or
 * RunFailedBackupWorkflow; these set DialogResult, which closes a form shown with ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Properties;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    /// <summary>
    /// Backs up the installed old program's data to an old-format backup (.nrbak) before the
    /// migration. Closes with OK once the backup is written and with Cancel otherwise.
    /// </summary>
    public class DatabaseBackupView : Form, IDatabaseBackupView
    {
        /// <summary>
        /// Caption for every box shown through DisplayErrorMessage; questions and information boxes
        /// use the form's Text.
        /// </summary>
        private const string CAPTION_ERROR = "Backup Error";

        /// <summary>
        /// The presenter must exist before the last constructor line, which asks it for the default
        /// file name.
        /// </summary>
        private readonly DatabaseBackupPresenter _presenter;

        private IContainer components;
        private Label lblBackupFile;
        private TextBox txtBackupFile;
        private Button btnBrowse;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Button btnBackup;
        private Button btnCancel;

        public DatabaseBackupView(IServiceController serviceController, IPersistDataBeforeBackup persistDataBeforeBackup, IStopDbActivities stopDbActivities,
                                  IRestartDatabaseActivities restartDatabaseActivities, Version installedVersion, PreviousApplicationFinder finder)
        {
            // The window title is the assembly title with a suffix; later message boxes reuse this
            // Text as their caption.
            InitializeComponent();
            Icon = Resources.NeatAppIcon_wShadow;
            Text = Program.AssemblyTitle + " - Back Up Existing Data";

            var fileUtilities = new FileUtilities();
            var errorLogger = new ccErrorLoggerInstance();
            var expressUtil = new SqlExpressUtil();
            // The same SqlExpressUtil, FileUtilities and error logger are shared by the disk-space
            // check, the prerequisite check and the backup.
            var preReqCheck = new NrbakBackupPreReqCheck(expressUtil, serviceController, new NrbakBackupDiskSpaceCheck(fileUtilities, expressUtil, 1),
                                                         stopDbActivities, fileUtilities, errorLogger, persistDataBeforeBackup);
            var backup = new BackgroundBackup(new NrbakBackup(expressUtil, preReqCheck, fileUtilities, new ZipFacade(), errorLogger));
            // The version string comes from the installedVersion parameter; the password and
            // folder names come from fixed values.
            var settings = new BackupSettings
            {
                BackupFilePassword = CryptKeeper.DatabaseBackupPassword,
                LucenePath = ccNameFactory.LUCENE_INDEX_FOLDER,
                TempDbBackupPath = ccNameFactory.DB_BACKUP_FOLDER,
                Version = installedVersion.ToString()
            };
            _presenter = new DatabaseBackupPresenter(this, backup, fileUtilities, settings, new BackupConfig(), restartDatabaseActivities,
                                                     new NonRunningApplicationFacade(), errorLogger, new ExpressDatabaseLocation("NR2007"), finder);

            // The default path joins My Documents with a name the presenter builds for that
            // folder. It is written straight into the box because the constructor runs on the UI
            // thread.
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            txtBackupFile.Text = Path.Combine(folder, _presenter.GetDefaultBackupFileName(folder));
        }

        #region IDatabaseBackupView Members

        public string BackupFilePath
        {
            get { return txtBackupFile.Text; }
            set { OnUiThread(() => txtBackupFile.Text = value); }
        }

        public int ProgressValue
        {
            get { return progressBar.Value; }
            set { OnUiThread(() => progressBar.Value = Math.Max(0, Math.Min(100, value))); }
        }

        public bool ProgressVisible
        {
            get { return progressBar.Visible; }
            set { OnUiThread(() => progressBar.Visible = value); }
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
            set { OnUiThread(() => lblStatus.Text = value); }
        }

        public bool BackupEnabled
        {
            get { return btnBackup.Enabled; }
            set { OnUiThread(() => btnBackup.Enabled = value); }
        }

        public bool CancelEnabled
        {
            get { return btnCancel.Enabled; }
            set { OnUiThread(() => btnCancel.Enabled = value); }
        }

        public bool BackupIsRunning
        {
            // Reports the progress bar's visibility, which is exactly what the setter changes.
            get { return progressBar.Visible; }
            set
            {
                // Only the progress bar and wait cursor change here; enabling Browse, Back Up and
                // Cancel is left to their own properties.
                OnUiThread(() =>
                {
                    ProgressVisible = value;
                    UseWaitCursor = value;
                });
            }
        }

        /// <summary>
        /// Records the last answer to the overwrite question; UserWantsToOverwriteBackupFile sets
        /// it and returns the same value.
        /// </summary>
        public bool OverwriteConfirmed { get; set; }

        public bool BrowseEnabled
        {
            get { return btnBrowse.Enabled; }
            set { OnUiThread(() => btnBrowse.Enabled = value); }
        }

        /// <summary>
        /// Chooses what RunFailedBackupWorkflow does after the error message: close with Cancel, or
        /// stay open for another attempt.
        /// </summary>
        public bool CloseDialogAfterBackupError { get; set; }

        public bool UserWantsToOverwriteBackupFile(string zipdestination)
        {
            // Shown on the calling thread without OnUiThread; it is true only when the user clicks
            // Yes.
            OverwriteConfirmed = MessageBox.Show(this, zipdestination + " already exists. Do you want to replace it?", Text,
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            return OverwriteConfirmed;
        }

        public void RunSuccessfulBackupWorkflow()
        {
            OnUiThread(() =>
            {
                // The message is shown before DialogResult is set, so the user sees the final path
                // while the form is still open.
                MessageBox.Show(this, "Your existing data has been backed up to " + BackupFilePath + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult on a modal form closes it, and the caller receives OK.
                DialogResult = DialogResult.OK;
            });
        }

        public void RunFailedBackupWorkflow(string errorMessage)
        {
            OnUiThread(() =>
            {
                // The error box is modal, so the steps below run only after the user dismisses it.
                DisplayErrorMessage(errorMessage);
                BackupIsRunning = false;
                if (CloseDialogAfterBackupError)
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // Only Browse and Cancel are enabled again; Back Up is left as the presenter
                    // last set it.
                    BrowseEnabled = true;
                    CancelEnabled = true;
                }
            });
        }

        public void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir)
        {
            // Bytes become whole megabytes by integer division by 1048576 (1024 × 1024); for
            // example, 3,145,728 bytes gives 3.
            DisplayErrorMessage(string.Format("There is not enough free disk space on {0}. Please free at least {1} Megabytes to continue.", rootDir, estimatedSize / 1048576));
        }

        public void DisplayErrorMessage(string errorMessage)
        {
            OnUiThread(() => MessageBox.Show(this, errorMessage, CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        public void NotifyUserCantWriteToBackupPath(string param)
        {
            DisplayErrorMessage("The backup cannot be written to " + param + ". Please choose another folder.");
        }

        public void NotifyUserInvalidBackupFileNameWillBeChanged()
        {
            // Uses the information icon and the form's Text instead of the error caption, and runs
            // on the calling thread.
            MessageBox.Show(this, "The backup file must have the extension .nrbak; it will be changed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void NotifyUserCantOverwriteReadonlyFile()
        {
            DisplayErrorMessage("The existing backup file is read-only and cannot be replaced. Please choose another file.");
        }

        public void ShowCannotWriteToPathError(string directoryName)
        {
            // Same message as NotifyUserCantWriteToBackupPath.
            NotifyUserCantWriteToBackupPath(directoryName);
        }

        public void ShowCannotSaveToNetworkDriveError(string driveName)
        {
            DisplayErrorMessage("The backup cannot be saved to the network drive " + driveName + ". Please choose a local folder.");
        }

        public void ShowCannotSaveToCDROMDriveError(string driveName)
        {
            DisplayErrorMessage("The backup cannot be saved to the CD/DVD drive " + driveName + ". Please choose another folder.");
        }

        public void ShowCannotSaveToWindowsPathError(string dir)
        {
            DisplayErrorMessage("The backup cannot be saved in the system folder " + dir + ". Please choose another folder.");
        }

        public void ShowPathTooLongError()
        {
            DisplayErrorMessage("The path of the backup file is too long. Please choose a shorter one.");
        }

        public void ShowApplicationRunningError(ApplicationInfo runningApp)
        {
            DisplayErrorMessage(runningApp.AppName + " is currently running. Please close it and try again.");
        }

        public void ShowFileLocationNotFoundError(string directory)
        {
            DisplayErrorMessage("The folder " + directory + " could not be found.");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Invoke blocks a calling thread until the action has run on the UI thread; on the UI
        /// thread the action runs directly.
        /// </summary>
        private void OnUiThread(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens at the current path; only the file name chosen with OK is used.
            using (var dialog = new SaveFileDialog { Filter = "SynoNix Backup Files (*.nrbak)|*.nrbak", FileName = BackupFilePath })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen path is shown before the presenter validates it, so the box holds
                    // the new path whatever the validation reports.
                    BackupFilePath = dialog.FileName;
                    _presenter.ValidateFileLocation(dialog.FileName);
                }
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // Any checks before the backup starts are left to the presenter.
            _presenter.StartBackup();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// btnCancel has DialogResult set to Cancel, so clicking it (or Esc, through CancelButton)
        /// closes the dialog with Cancel without a handler. Enter triggers Back Up through
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblBackupFile = new Label();
            txtBackupFile = new TextBox();
            btnBrowse = new Button();
            progressBar = new ProgressBar();
            lblStatus = new Label();
            btnBackup = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // lblBackupFile
            lblBackupFile.Location = new Point(12, 12);
            lblBackupFile.Size = new Size(440, 16);
            lblBackupFile.Text = "Back up the existing data to:";
            // txtBackupFile
            txtBackupFile.Location = new Point(12, 31);
            txtBackupFile.ReadOnly = true;
            txtBackupFile.Size = new Size(359, 20);
            // btnBrowse
            btnBrowse.Location = new Point(377, 29);
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.Text = "Browse...";
            btnBrowse.Click += btnBrowse_Click;
            // progressBar
            progressBar.Location = new Point(12, 66);
            progressBar.Size = new Size(440, 16);
            progressBar.Visible = false;
            // lblStatus
            lblStatus.Location = new Point(12, 88);
            lblStatus.Size = new Size(440, 32);
            // btnBackup
            btnBackup.Location = new Point(296, 128);
            btnBackup.Size = new Size(75, 23);
            btnBackup.Text = "Back Up";
            btnBackup.Click += btnBackup_Click;
            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(377, 128);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            // DatabaseBackupView
            AcceptButton = btnBackup;
            CancelButton = btnCancel;
            ClientSize = new Size(464, 163);
            Controls.AddRange(new Control[] { lblBackupFile, txtBackupFile, btnBrowse, progressBar, lblStatus, btnBackup, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseBackupView";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
