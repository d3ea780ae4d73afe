/*
 * Serves as the Backup tab of the preferences, with two independent halves. The reminder half
 * shows values read from _backupConfig and writes them back only in Save, reporting unsaved edits
 * through IsDirty and DirtyStateChanged. The "back up now" half is a passive view: the lazily
 * built DatabaseBackupPresenter drives it through the IDatabaseBackupView members. Those members
 * may be called from the backup thread, so they route control updates through OnUIThread.
 * _backupConfig is one instance shared by the reminder half and the presenter, so the last-backup
 * line can be refreshed from it after a successful backup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.elmeren.utilities.events;

using MiraTro.Components.Backup;
using MiraTro.Components.Backup.UI;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;

namespace com.elmeren.gui.controls
{
    /// <summary>
    /// The Backup tab of the preferences: the backup reminder (kept by Save) and a "back up now"
    /// part that is the view of the shared DatabaseBackupPresenter.
    /// </summary>
    internal class BackupControl : UserControl, INotifyDirtyStateChanged, IDatabaseBackupView
    {
        #region Variables
        /// <summary>
        /// Holds the designer components so that Dispose can release them with the control.
        /// </summary>
        private IContainer components;

        private GroupBox grpReminder;
        private CheckBox chkReminder;
        private NumericUpDown nudReminderDays;
        private Label lblDays;
        private Label lblLastBackup;
        private GroupBox grpBackupNow;
        private Label lblBackupFile;
        private TextBox txtBackupFile;
        private Button btnBrowse;
        private Button btnBackup;
        private ProgressBar pbBackup;
        private Label lblStatus;
        private SaveFileDialog dlgSaveBackup;

        /// <summary>
        /// One instance is read by LoadSettings, written by Save and also handed to the presenter,
        /// so all three work on the same object.
        /// </summary>
        private readonly BackupConfig _backupConfig = new BackupConfig();
        private DatabaseBackupPresenter _presenter;
        private bool _isDirty;
        private bool _loading;
        private bool _backupIsRunning;
        private bool _overwriteConfirmed;
        private bool _closeDialogAfterBackupError;

        public event DirtyStateChangedHandler DirtyStateChanged;
        #endregion

        public BackupControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The interval box only accepts 1 to 365 days. The Back Up button starts disabled, and the
        /// save dialog's own overwrite prompt is off; replacing an existing file is asked through
        /// UserWantsToOverwriteBackupFile instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpReminder = new System.Windows.Forms.GroupBox();
            this.chkReminder = new System.Windows.Forms.CheckBox();
            this.nudReminderDays = new System.Windows.Forms.NumericUpDown();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblLastBackup = new System.Windows.Forms.Label();
            this.grpBackupNow = new System.Windows.Forms.GroupBox();
            this.lblBackupFile = new System.Windows.Forms.Label();
            this.txtBackupFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.pbBackup = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.dlgSaveBackup = new System.Windows.Forms.SaveFileDialog();
            this.grpReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReminderDays)).BeginInit();
            this.grpBackupNow.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpReminder
            // 
            this.grpReminder.Controls.Add(this.chkReminder);
            this.grpReminder.Controls.Add(this.nudReminderDays);
            this.grpReminder.Controls.Add(this.lblDays);
            this.grpReminder.Controls.Add(this.lblLastBackup);
            this.grpReminder.Location = new System.Drawing.Point(12, 12);
            this.grpReminder.Name = "grpReminder";
            this.grpReminder.Size = new System.Drawing.Size(530, 90);
            this.grpReminder.TabIndex = 0;
            this.grpReminder.TabStop = false;
            this.grpReminder.Text = "Backup Reminder";
            // 
            // chkReminder
            // 
            this.chkReminder.AutoSize = true;
            this.chkReminder.Location = new System.Drawing.Point(14, 24);
            this.chkReminder.Name = "chkReminder";
            this.chkReminder.Size = new System.Drawing.Size(230, 17);
            this.chkReminder.TabIndex = 0;
            this.chkReminder.Text = "Remind me to back up my data every";
            this.chkReminder.CheckedChanged += new System.EventHandler(this.ReminderValue_Changed);
            // 
            // nudReminderDays
            // 
            this.nudReminderDays.Location = new System.Drawing.Point(250, 22);
            this.nudReminderDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.nudReminderDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudReminderDays.Name = "nudReminderDays";
            this.nudReminderDays.Size = new System.Drawing.Size(50, 20);
            this.nudReminderDays.TabIndex = 1;
            this.nudReminderDays.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudReminderDays.ValueChanged += new System.EventHandler(this.ReminderValue_Changed);
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(306, 25);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(30, 13);
            this.lblDays.TabIndex = 2;
            this.lblDays.Text = "days";
            // 
            // lblLastBackup
            // 
            this.lblLastBackup.AutoSize = true;
            this.lblLastBackup.Location = new System.Drawing.Point(14, 58);
            this.lblLastBackup.Name = "lblLastBackup";
            this.lblLastBackup.Size = new System.Drawing.Size(120, 13);
            this.lblLastBackup.TabIndex = 3;
            this.lblLastBackup.Text = "Last backup: never";
            // 
            // grpBackupNow
            // 
            this.grpBackupNow.Controls.Add(this.lblBackupFile);
            this.grpBackupNow.Controls.Add(this.txtBackupFile);
            this.grpBackupNow.Controls.Add(this.btnBrowse);
            this.grpBackupNow.Controls.Add(this.btnBackup);
            this.grpBackupNow.Controls.Add(this.pbBackup);
            this.grpBackupNow.Controls.Add(this.lblStatus);
            this.grpBackupNow.Location = new System.Drawing.Point(12, 114);
            this.grpBackupNow.Name = "grpBackupNow";
            this.grpBackupNow.Size = new System.Drawing.Size(530, 150);
            this.grpBackupNow.TabIndex = 1;
            this.grpBackupNow.TabStop = false;
            this.grpBackupNow.Text = "Back Up Now";
            // 
            // lblBackupFile
            // 
            this.lblBackupFile.AutoSize = true;
            this.lblBackupFile.Location = new System.Drawing.Point(14, 24);
            this.lblBackupFile.Name = "lblBackupFile";
            this.lblBackupFile.Size = new System.Drawing.Size(62, 13);
            this.lblBackupFile.TabIndex = 0;
            this.lblBackupFile.Text = "Backup file:";
            // 
            // txtBackupFile
            // 
            this.txtBackupFile.Location = new System.Drawing.Point(14, 42);
            this.txtBackupFile.Name = "txtBackupFile";
            this.txtBackupFile.ReadOnly = true;
            this.txtBackupFile.Size = new System.Drawing.Size(410, 20);
            this.txtBackupFile.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(432, 40);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(84, 24);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Enabled = false;
            this.btnBackup.Location = new System.Drawing.Point(432, 72);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(84, 24);
            this.btnBackup.TabIndex = 3;
            this.btnBackup.Text = "Back Up";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // pbBackup
            // 
            this.pbBackup.Location = new System.Drawing.Point(14, 74);
            this.pbBackup.Name = "pbBackup";
            this.pbBackup.Size = new System.Drawing.Size(410, 20);
            this.pbBackup.TabIndex = 4;
            this.pbBackup.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(14, 104);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(502, 36);
            this.lblStatus.TabIndex = 5;
            // 
            // dlgSaveBackup
            // 
            this.dlgSaveBackup.DefaultExt = "nwbak";
            this.dlgSaveBackup.Filter = "Backup files (*.nwbak)|*.nwbak";
            this.dlgSaveBackup.OverwritePrompt = false;
            // 
            // BackupControl
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.grpReminder);
            this.Controls.Add(this.grpBackupNow);
            this.Name = "BackupControl";
            this.Size = new System.Drawing.Size(558, 416);
            this.grpReminder.ResumeLayout(false);
            this.grpReminder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReminderDays)).EndInit();
            this.grpBackupNow.ResumeLayout(false);
            this.grpBackupNow.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Load and Save
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Settings are loaded before the presenter is first touched. The next call is what
            // builds the presenter.
            LoadSettings();
            // suggests a file in the folder of the last backup
            Presenter.GetDefaultBackupFile();
        }

        /// <summary>
        /// Shows the reminder settings and the last backup as they are kept in the config file.
        /// Loading does not make the tab dirty.
        /// </summary>
        internal void LoadSettings()
        {
            // Assigning Checked and Value below raises CheckedChanged and ValueChanged, which run
            // ReminderValue_Changed; the flag keeps those programmatic changes from marking the
            // tab dirty.
            _loading = true;
            chkReminder.Checked = _backupConfig.ReminderEnabled;
            // NumericUpDown.Value throws when assigned a value outside Minimum..Maximum, so the
            // stored interval is clamped first: 0 becomes 1 and 400 becomes 365.
            nudReminderDays.Value = Math.Max(nudReminderDays.Minimum, Math.Min(nudReminderDays.Maximum, _backupConfig.ReminderIntervalDays));
            nudReminderDays.Enabled = chkReminder.Checked;
            ShowLastBackup();
            _loading = false;
            // Raises DirtyStateChanged even when the tab was already clean, so listeners always
            // learn the reloaded state.
            IsDirty = false;
        }

        /// <summary>
        /// Called by the preferences form's save: keeps the reminder switch and its interval.
        /// </summary>
        public void Save()
        {
            // With no unsaved edits, _backupConfig is left untouched.
            if (!IsDirty)
            {
                return;
            }
            _backupConfig.ReminderEnabled = chkReminder.Checked;
            // The cast is exact because the box has no decimal places and is limited to 1..365.
            _backupConfig.ReminderIntervalDays = (int)nudReminderDays.Value;
            IsDirty = false;
        }

        private void ShowLastBackup()
        {
            // DateTime.MinValue is the marker for "no backup recorded"; any other date is shown
            // with the folder and file name joined into one path.
            if (_backupConfig.LastBackupDate == DateTime.MinValue)
            {
                lblLastBackup.Text = "Last backup: never";
            }
            else
            {
                lblLastBackup.Text = "Last backup: " + _backupConfig.LastBackupDate.ToShortDateString() + "  "
                                     + System.IO.Path.Combine(_backupConfig.LastBackupDir, _backupConfig.LastBackupFile);
            }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            // Every assignment raises DirtyStateChanged, including one that does not change the
            // value.
            set
            {
                _isDirty = value;
                if (DirtyStateChanged != null)
                {
                    DirtyStateChanged(this, new DirtyStateChangedEventArgs(_isDirty));
                }
            }
        }

        private void ReminderValue_Changed(object sender, EventArgs e)
        {
            // The day count can only be edited while the reminder is switched on, and this also
            // applies during loading.
            nudReminderDays.Enabled = chkReminder.Checked;
            if (!_loading)
            {
                IsDirty = true;
            }
        }
        #endregion

        #region Back up now
        /// <summary>
        /// Built on first use, the same way the restore view builds its collaborators: the backup
        /// runs on its own thread and the main program's connections are closed while it runs.
        /// </summary>
        private DatabaseBackupPresenter Presenter
        {
            get
            {
                // Built on first access (OnLoad is the first caller) and reused for the life of
                // the control, so every view call goes to the same presenter.
                if (_presenter == null)
                {
                    XceedZipFacade zip = new XceedZipFacade();
                    FileUtilities fileUtilities = new FileUtilities();
                    CompactDatabaseLocation dbLocation = new CompactDatabaseLocation();
                    ccErrorLoggerInstance logger = new ccErrorLoggerInstance();
                    BackupSettings settings = new BackupSettings
                                                  {
                                                      BackupFilePassword = DatabasePasswords.DatabaseBackupPassword,
                                                      Version = new DatabaseVersion().Version,
                                                      LucenePath = ccNameFactory.LUCENE_INDEX_FOLDER,
                                                      TempDbBackupPath = ccNameFactory.DB_BACKUP_FOLDER
                                                  };
                    // This control is passed as the view, and _backupConfig is passed as the
                    // shared config.
                    _presenter = new DatabaseBackupPresenter(this,
                                                             new BackgroundBackup(new DatabaseBackup(zip, fileUtilities, dbLocation, logger)),
                                                             fileUtilities,
                                                             new BackupDiskSpaceCheck(fileUtilities, dbLocation, 1),
                                                             new NoDataToPersistBeforeBackup(),
                                                             new OnlyDisconnectFromDatabase(),
                                                             settings,
                                                             _backupConfig,
                                                             new NoDatabaseActivitiesToRestart(),
                                                             new ApplicationFacade(),
                                                             logger,
                                                             new ReadOnlyDatabaseCheck(dbLocation, fileUtilities),
                                                             dbLocation);
                }
                return _presenter;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with only the file-name part of the current path, or of the
            // presenter's default name when the box is empty: "D:\Saves\data.nwbak" becomes
            // "data.nwbak".
            dlgSaveBackup.FileName = System.IO.Path.GetFileName(txtBackupFile.Text.Length > 0 ? txtBackupFile.Text : Presenter.DefaultBackupFileName);
            if (dlgSaveBackup.ShowDialog(this) == DialogResult.OK)
            {
                // The text box is read-only, so the path only changes here or through the
                // BackupFilePath setter; the presenter then checks the chosen location.
                txtBackupFile.Text = dlgSaveBackup.FileName;
                Presenter.ValidateFileLocation(dlgSaveBackup.FileName);
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            Presenter.StartBackup();
        }

        /// <summary>
        /// The presenter's progress and completion arrive on the backup thread.
        /// </summary>
        private void OnUIThread(MethodInvoker method)
        {
            // Invoke is synchronous, so a caller on the backup thread waits until the UI thread
            // has run the delegate.
            if (InvokeRequired)
            {
                Invoke(method);
            }
            else
            {
                method();
            }
        }
        #endregion

        #region IDatabaseBackupView Members
        public string BackupFilePath
        {
            get { return txtBackupFile.Text; }
            set { OnUIThread(delegate { txtBackupFile.Text = value; }); }
        }

        public int ProgressValue
        {
            get { return pbBackup.Value; }
            // Values are clamped to the bar's 0..100 range before assignment: 120 shows as 100 and
            // -5 shows as 0.
            set { OnUIThread(delegate { pbBackup.Value = Math.Max(0, Math.Min(100, value)); }); }
        }

        public bool ProgressVisible
        {
            get { return pbBackup.Visible; }
            set { OnUIThread(delegate { pbBackup.Visible = value; }); }
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
            set { OnUIThread(delegate { lblStatus.Text = value; }); }
        }

        public bool BackupEnabled
        {
            get { return btnBackup.Enabled; }
            set { OnUIThread(delegate { btnBackup.Enabled = value; }); }
        }

        public bool CancelEnabled { get; set; }

        public bool BackupIsRunning
        {
            get { return _backupIsRunning; }
            set
            {
                _backupIsRunning = value;
                // The progress bar is visible exactly while a backup is marked as running.
                ProgressVisible = value;
            }
        }

        public bool OverwriteConfirmed
        {
            get { return _overwriteConfirmed; }
            set { _overwriteConfirmed = value; }
        }

        public bool BrowseEnabled
        {
            get { return btnBrowse.Enabled; }
            set { OnUIThread(delegate { btnBrowse.Enabled = value; }); }
        }

        public bool CloseDialogAfterBackupError
        {
            get { return _closeDialogAfterBackupError; }
            set { _closeDialogAfterBackupError = value; }
        }

        public bool UserWantsToOverwriteBackupFile(string zipdestination)
        {
            // Records the user's answer in _overwriteConfirmed, so the OverwriteConfirmed property
            // reports the same choice that is returned here.
            _overwriteConfirmed = MessageBox.Show(this, "The file " + zipdestination + " already exists.\n\nDo you want to replace it?",
                                                  "Back Up", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            return _overwriteConfirmed;
        }

        public void RunSuccessfulBackupWorkflow()
        {
            OnUIThread(delegate
                           {
                               // This already runs on the UI thread, so the nested OnUIThread call
                               // inside BackupIsRunning executes directly.
                               BackupIsRunning = false;
                               btnBrowse.Enabled = true;
                               btnBackup.Enabled = true;
                               lblStatus.Text = "Your data was backed up to " + txtBackupFile.Text + ".";
                               // Rereads the shared config so that the reminder half shows the
                               // latest backup.
                               ShowLastBackup();
                           });
        }

        public void RunFailedBackupWorkflow()
        {
            OnUIThread(delegate
                           {
                               BackupIsRunning = false;
                               btnBrowse.Enabled = true;
                               btnBackup.Enabled = true;
                               lblStatus.Text = "The backup did not complete.";
                           });
        }

        public void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir)
        {
            // Integer division rounds down and 1 is added, so the figure is never below the
            // estimate: 5,500,000 bytes gives 5 + 1 = 6 MB, and exactly 1,048,576 bytes gives 2
            // MB.
            DisplayErrorMessage("There is not enough free space on " + rootDir + " for the backup. About "
                                + (estimatedSize / (1024 * 1024) + 1) + " MB are needed.");
        }

        public void DisplayErrorMessage(string errorMessage)
        {
            OnUIThread(delegate { MessageBox.Show(this, errorMessage, "Back Up", MessageBoxButtons.OK, MessageBoxIcon.Error); });
        }

        public void NotifyUserCantWriteToBackupPath(string param)
        {
            DisplayErrorMessage("You cannot write to " + param + ". Please choose another location.");
        }

        public void NotifyUserInvalidBackupFileNameWillBeChanged()
        {
            // Shown with the information icon, unlike the error messages that go through
            // DisplayErrorMessage.
            OnUIThread(delegate { MessageBox.Show(this, "Backup files end in .nwbak. The file name will be changed.", "Back Up", MessageBoxButtons.OK, MessageBoxIcon.Information); });
        }

        public void NotifyUserCantOverwriteReadonlyFile()
        {
            DisplayErrorMessage("The file " + txtBackupFile.Text + " is read-only and cannot be replaced. Please choose another location.");
        }
        #endregion
    }
}
