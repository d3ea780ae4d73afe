/*
 * Runs the migration dialog as the view of BackupMigrationPresenter. Button clicks and file
 * choices go to the presenter, which answers by setting this view's properties and calling its
 * Show and Confirm members. The constructor builds one set of collaborators (file utilities, zip
 * facade, error logger, attribute reader) and hands the same instances to both the migration and
 * the presenter. Almost every setter and message goes through OnUiThread, so the presenter may
 * call them from the migration's own thread. In that case Invoke blocks the calling thread until
 * the UI thread has applied the change or the user has closed the message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Properties;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    /// <summary>
    /// The wizard's main dialog: pick an old backup (.nrbak) and where to save the new one
    /// (.nwbak), then migrate. The migration reports from its own thread, so every view member
    /// the presenter calls hands its work to the UI thread.
    /// </summary>
    public class BackupMigrationView : Form, IBackupMigrationView
    {
        /// <summary>
        /// Caption for every box shown through ShowErrorMessage; confirmations use the assembly
        /// title, and the completion message uses its own caption.
        /// </summary>
        private const string CAPTION_ERROR = "Migration Error";

        /// <summary>
        /// Assigned as the last step of the constructor; the BackupFileName setter calls it, so
        /// that setter must not run before construction finishes.
        /// </summary>
        private readonly BackupMigrationPresenter _presenter;

        private IContainer components;
        private Label lblBackupFile;
        private TextBox txtBackupFile;
        private Button btnBrowseBackup;
        private Label lblBackupDate;
        private Label lblDatabaseSize;
        private Label lblVersion;
        private Label lblSaveFile;
        private TextBox txtSaveFile;
        private Button btnBrowseSave;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Button btnMigrate;
        private Button btnClose;

        /// <summary>
        /// InitializeComponent runs first so that the controls exist before any presenter code can
        /// reach the view. The attribute reader is built once and shared by the migration and the
        /// presenter.
        /// </summary>
        public BackupMigrationView(IServiceController serviceController, IDatabaseCleanup databaseCleanup, PreviousApplicationFinder finder)
        {
            InitializeComponent();
            Icon = Resources.NeatAppIcon_wShadow;
            Text = Program.AssemblyTitle;

            var fileUtilities = new FileUtilities();
            var zipFacade = new ZipFacade();
            var errorLogger = new ccErrorLoggerInstance();
            var attributeReader = new BackupFileAttributeReader(zipFacade, fileUtilities);
            var migration = new NrbakToNwbakMigration(attributeReader, serviceController, fileUtilities, zipFacade, errorLogger, databaseCleanup);
            _presenter = new BackupMigrationPresenter(this, migration, fileUtilities, attributeReader, errorLogger, finder);
        }

        /// <summary>
        /// Shown when a migration has finished.
        /// </summary>
        public string RestoreCompleteMessage { get; set; }

        #region IBackupMigrationView Members

        /// <summary>
        /// Setting a file name selects it as the backup to migrate, as choosing it with Browse
        /// does.
        /// </summary>
        public string BackupFileName
        {
            get { return txtBackupFile.Text; }
            set
            {
                // Unlike the other setters this one writes the text box directly, so it must be
                // called on the UI thread; the Browse handler does so.
                txtBackupFile.Text = value;
                // A null or empty value only clears the box; the presenter is told only about a
                // real file name.
                if (!string.IsNullOrEmpty(value))
                {
                    _presenter.SelectBackupFile(value);
                }
            }
        }

        public string SaveFileName
        {
            get { return txtSaveFile.Text; }
            // Browse does not write here; the chosen name goes to the presenter, so the box
            // changes only when something assigns this property.
            set { OnUiThread(() => txtSaveFile.Text = value); }
        }

        public string DatabaseSize
        {
            // The value is appended to a fixed prefix; ResetInfoLabels puts back the bare prefixes
            // for this label and the other two.
            set { OnUiThread(() => lblDatabaseSize.Text = "Database size: " + value); }
        }

        public DateTime BackupDate
        {
            // String concatenation formats the date with the current culture's default DateTime
            // format.
            set { OnUiThread(() => lblBackupDate.Text = "Backup date: " + value); }
        }

        public string Version
        {
            set { OnUiThread(() => lblVersion.Text = "Version: " + value); }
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

        public bool RestoreIsRunning
        {
            // The running state is not stored separately; it is read back from the Close button,
            // which the setter disables while a migration runs.
            get { return !btnClose.Enabled; }
            set
            {
                OnUiThread(() =>
                {
                    // These nested setters call OnUiThread again, but they already run on the UI
                    // thread, so each of them executes at once.
                    ProgressVisible = value;
                    btnBrowseBackup.Enabled = !value;
                    btnBrowseSave.Enabled = !value;
                    // Starting disables Migrate; finishing leaves it as it was, so Migrate stays
                    // disabled after a run until the presenter sets RestoreEnabled itself. For
                    // example, value true gives false; value false with Migrate disabled gives
                    // false.
                    RestoreEnabled = !value && RestoreEnabled;
                    CloseEnabled = !value;
                    UseWaitCursor = value;
                });
            }
        }

        public int ProgressValue
        {
            get { return progressBar.Value; }
            // Clamps to 0..100, the bar's range as set up in InitializeComponent; ProgressBar
            // throws for values outside its range. For example, 150 shows 100 and -5 shows 0.
            set { OnUiThread(() => progressBar.Value = Math.Max(0, Math.Min(100, value))); }
        }

        public bool RestoreEnabled
        {
            get { return btnMigrate.Enabled; }
            set { OnUiThread(() => btnMigrate.Enabled = value); }
        }

        public bool CloseEnabled
        {
            get { return btnClose.Enabled; }
            set { OnUiThread(() => btnClose.Enabled = value); }
        }

        public void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir)
        {
            // Integer division by 1048576 (1024 × 1024) turns bytes into whole megabytes and drops
            // the remainder; for example, 5,000,000 bytes gives 4.
            ShowErrorMessage(string.Format("There is not enough free disk space on {0}. Please free at least {1} Megabytes to continue.", rootDir, estimatedSize / 1048576));
        }

        public void ShowMigrationCompleteMessage()
        {
            ShowMessage(RestoreCompleteMessage, "Migration Complete", MessageBoxIcon.Information);
        }

        public void ShowMigrationFailedError()
        {
            ShowErrorMessage("The backup could not be migrated. See the error log for details.");
        }

        public void ShowInvalidBackupFileError()
        {
            ShowErrorMessage("The selected file is not a valid backup file.");
        }

        public void ResetInfoLabels()
        {
            OnUiThread(() =>
            {
                lblBackupDate.Text = "Backup date:";
                lblDatabaseSize.Text = "Database size:";
                lblVersion.Text = "Version:";
            });
        }

        public void ClearRestoreFileName()
        {
            OnUiThread(() => txtBackupFile.Text = string.Empty);
        }

        public void Reset(bool resetStatus)
        {
            // Clears both paths and the info labels and disables Migrate; only when resetStatus is
            // true does it also zero and hide the progress bar and restore the prompt text.
            OnUiThread(() =>
            {
                ClearRestoreFileName();
                txtSaveFile.Text = string.Empty;
                ResetInfoLabels();
                RestoreEnabled = false;
                if (resetStatus)
                {
                    ProgressValue = 0;
                    ProgressVisible = false;
                    StatusText = "Select the backup file to migrate.";
                }
            });
        }

        public bool ConfirmUserWantsToMigrateBackupWithUnknownVersion()
        {
            // Returns true only when the user clicks Yes; closing the box counts as No.
            return Confirm("The version of this backup could not be read. Do you want to migrate it anyway?");
        }

        public bool ConfirmUserWantsToOverwriteExistingFile(string fileName)
        {
            return Confirm(fileName + " already exists. Do you want to replace it?");
        }

        public void ShowCannotWriteToPathError(string directoryName)
        {
            ShowErrorMessage("The new backup cannot be written to " + directoryName + ". Please choose another folder.");
        }

        public void ShowCannotSaveToNetworkDriveError(string driveName)
        {
            ShowErrorMessage("The new backup cannot be saved to the network drive " + driveName + ". Please choose a local folder.");
        }

        public void ShowCannotSaveToCDROMDriveError(string driveName)
        {
            ShowErrorMessage("The new backup cannot be saved to the CD/DVD drive " + driveName + ". Please choose another folder.");
        }

        public void ShowCannotSaveToWindowsPathError(string dir)
        {
            ShowErrorMessage("The new backup cannot be saved in the system folder " + dir + ". Please choose another folder.");
        }

        public void ShowCannotWriteToFolderError(string dir)
        {
            // Gives the same message as an unwritable path; no separate wording exists for
            // folders.
            ShowCannotWriteToPathError(dir);
        }

        public void ShowBackupTooOldMessage(Version version)
        {
            ShowErrorMessage("This backup is from version " + version + ", which is too old to be migrated.");
        }

        public void ShowErrorMessage(string message)
        {
            ShowMessage(message, CAPTION_ERROR, MessageBoxIcon.Error);
        }

        public void ShowPathTooLongError()
        {
            ShowErrorMessage("The path of the new backup is too long. Please choose a shorter one.");
        }

        public void ShowInvalidSaveFileExtensionError()
        {
            // Uses the information icon and the assembly title instead of the error caption.
            ShowMessage("The new backup must have the extension .nwbak; it has been changed.", Program.AssemblyTitle, MessageBoxIcon.Information);
        }

        public void ShowApplicationRunningError(ApplicationInfo runningApp)
        {
            ShowErrorMessage(runningApp.AppName + " is currently running. Please close it and try again.");
        }

        public void ShowFileNotFoundError(string fileName)
        {
            ShowErrorMessage("The backup file " + fileName + " could not be found.");
        }

        public void ShowFileLocationNotFoundError(string directoryName)
        {
            ShowErrorMessage("The folder " + directoryName + " could not be found.");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Invoke is synchronous: a call from another thread waits until the action has run on the
        /// UI thread, and an exception thrown by the action comes back to that caller. A call on
        /// the UI thread runs the action directly.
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

        private void ShowMessage(string message, string caption, MessageBoxIcon icon)
        {
            // Parented to this form, so the box is modal to the dialog; through OnUiThread a
            // worker thread waits here until OK is clicked.
            OnUiThread(() => MessageBox.Show(this, message, caption, MessageBoxButtons.OK, icon));
        }

        private bool Confirm(string question)
        {
            // Shows the box on the calling thread without OnUiThread.
            return MessageBox.Show(this, question, Program.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void btnBrowseBackup_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "SynoNix Backup Files (*.nrbak)|*.nrbak" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Goes through the property setter, so the choice is shown and passed to the
                    // presenter in one step; a cancelled dialog changes nothing.
                    BackupFileName = dialog.FileName;
                }
            }
        }

        private void btnBrowseSave_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "SynoNix Backup Files (*.nwbak)|*.nwbak", FileName = SaveFileName })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog opens at the current save name, and the result goes to the
                    // presenter instead of into the text box.
                    _presenter.SelectSaveFileName(dialog.FileName);
                }
            }
        }

        private void btnMigrate_Click(object sender, EventArgs e)
        {
            // All checks (file selection, save path, disk space, running applications) are left to
            // the presenter's StartRestore.
            _presenter.StartRestore();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// Both path boxes are read-only, so paths change only through the Browse dialogs or the
        /// properties. Migrate starts disabled and the progress bar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblBackupFile = new Label();
            txtBackupFile = new TextBox();
            btnBrowseBackup = new Button();
            lblBackupDate = new Label();
            lblDatabaseSize = new Label();
            lblVersion = new Label();
            lblSaveFile = new Label();
            txtSaveFile = new TextBox();
            btnBrowseSave = new Button();
            progressBar = new ProgressBar();
            lblStatus = new Label();
            btnMigrate = new Button();
            btnClose = new Button();
            SuspendLayout();
            // lblBackupFile
            lblBackupFile.Location = new Point(12, 12);
            lblBackupFile.Size = new Size(440, 16);
            lblBackupFile.Text = "Backup file to migrate (.nrbak):";
            // txtBackupFile
            txtBackupFile.Location = new Point(12, 31);
            txtBackupFile.ReadOnly = true;
            txtBackupFile.Size = new Size(359, 20);
            // btnBrowseBackup
            btnBrowseBackup.Location = new Point(377, 29);
            btnBrowseBackup.Size = new Size(75, 23);
            btnBrowseBackup.Text = "Browse...";
            btnBrowseBackup.Click += btnBrowseBackup_Click;
            // lblBackupDate
            lblBackupDate.Location = new Point(12, 60);
            lblBackupDate.Size = new Size(440, 16);
            lblBackupDate.Text = "Backup date:";
            // lblDatabaseSize
            lblDatabaseSize.Location = new Point(12, 78);
            lblDatabaseSize.Size = new Size(440, 16);
            lblDatabaseSize.Text = "Database size:";
            // lblVersion
            lblVersion.Location = new Point(12, 96);
            lblVersion.Size = new Size(440, 16);
            lblVersion.Text = "Version:";
            // lblSaveFile
            lblSaveFile.Location = new Point(12, 124);
            lblSaveFile.Size = new Size(440, 16);
            lblSaveFile.Text = "Save the migrated backup as (.nwbak):";
            // txtSaveFile
            txtSaveFile.Location = new Point(12, 143);
            txtSaveFile.ReadOnly = true;
            txtSaveFile.Size = new Size(359, 20);
            // btnBrowseSave
            btnBrowseSave.Location = new Point(377, 141);
            btnBrowseSave.Size = new Size(75, 23);
            btnBrowseSave.Text = "Browse...";
            btnBrowseSave.Click += btnBrowseSave_Click;
            // progressBar
            progressBar.Location = new Point(12, 178);
            progressBar.Size = new Size(440, 16);
            progressBar.Visible = false;
            // lblStatus
            lblStatus.Location = new Point(12, 200);
            lblStatus.Size = new Size(440, 32);
            // btnMigrate
            btnMigrate.Enabled = false;
            btnMigrate.Location = new Point(296, 240);
            btnMigrate.Size = new Size(75, 23);
            btnMigrate.Text = "Migrate";
            btnMigrate.Click += btnMigrate_Click;
            // btnClose
            btnClose.Location = new Point(377, 240);
            btnClose.Size = new Size(75, 23);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // BackupMigrationView
            ClientSize = new Size(464, 275);
            Controls.AddRange(new Control[] { lblBackupFile, txtBackupFile, btnBrowseBackup, lblBackupDate, lblDatabaseSize, lblVersion, lblSaveFile, txtSaveFile, btnBrowseSave, progressBar, lblStatus, btnMigrate, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BackupMigrationView";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
