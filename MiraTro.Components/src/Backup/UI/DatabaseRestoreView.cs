/*
 * A modal Windows Forms dialog in which the user picks a backup file, reviews its properties and
 * starts a database restore. The second constructor builds the restore collaborators and hands
 * this view to RestoreValidator and DatabaseRestorePresenter. Browse passes the chosen path to the
 * presenter's SelectBackupFile, and Restore passes the same path with PostRestoreAction to
 * StartRestore. The state setters queue their control updates with BeginInvoke, while message
 * boxes and label resets use a blocking Invoke. RestoreIsRunning is the shared flag that disables
 * the buttons and makes OnClosing refuse to close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Branding;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Database;
using MiraTro.Components.Forms;
using MiraTro.Components.IO;
using MiraTro.Components.Utilities;
using ccLogger = MiraTro.Components.Logging.ccErrorLoggerInstance;


namespace MiraTro.Components.Backup.UI
{
	/// <summary>
	/// Restore dialog acting as the view for DatabaseRestorePresenter. The presenter drives the
	/// workflow, and this class only shows state and asks the user questions.
	/// </summary>
	[DesignerCategory("Form")]
	public class DatabaseRestoreView : BaseNeatForm, IDatabaseRestoreView
	{
		/// <summary>
		/// Passed to BackupDiskSpaceCheck as its multiplier, so changing it changes how much free
		/// disk space the restore requires before it may start.
		/// </summary>
		private const int RestoreDiskSpaceMultiplier = 2;
		/// <summary>
		/// _applicationFacade, _presenter and _config are assigned only by the two-argument
		/// constructor. With the parameterless constructor they stay null, so the Browse and
		/// Restore handlers need the full constructor.
		/// </summary>
		private readonly IApplicationFacade _applicationFacade;
		private readonly DatabaseRestorePresenter _presenter;
		/// <summary>
		/// Backing field for RestoreIsRunning. OnClosing reads it through the getter, so it must be
		/// set without marshalling.
		/// </summary>
		private bool _restoreRunning;
		/// <summary>
		/// The three cached list rows. For each row, SubItems[0] holds the property name and
		/// SubItems[1] holds the displayed value.
		/// </summary>
		private readonly ListViewItem _versionListViewItem;
		private readonly ListViewItem _sizeListViewItem;
		private readonly ListViewItem _backupDateListViewItem;
		/// <summary>
		/// Holds the last backup folder and file name, which browseButton_Click uses as the
		/// picker's starting point.
		/// </summary>
		private readonly IBackupConfig _config;

		private IContainer components;
		private StandardButton restoreButton;
		private LabelWithHorizontalDivider step1Label;
		private TextBox backupFileNameTextBox;
		private StandardButton browseButton;
		private OpenFileDialog openFileDialog;
		private LabelWithHorizontalDivider step2Label;
		private StandardButton cancelButton;
		private GlassyProgressBar progressBar;
		private Label statusLabel;
		private UnselectableListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Label label1;
		private LabelWithHorizontalDivider labelWithHorizontalDivider1;
		private Label label2;
		private TableLayoutPanel tableLayoutPanel1;

		#region Constructurs

		/// <summary>
		/// This constructor only builds the controls and sets defaults. It creates no presenter, so
		/// it is usable on its own only for layout.
		/// </summary>
		public DatabaseRestoreView()
		{
			InitializeComponent();


			// These indexes must match the order of the AddRange call in InitializeComponent:
			// version, then size, then backup date. Reordering the designer items would put values
			// in the wrong rows.
			_versionListViewItem = listView1.Items[0];
			_sizeListViewItem = listView1.Items[1];
			_backupDateListViewItem = listView1.Items[2];

			RestoreCompleteMessage = "Your database was restored." +
				"\n\n" + Application.ProductName + " will now restart in order to use the restored data.";
			// Read on every Restore click and passed to StartRestore, so a caller can change it
			// any time before the click.
			PostRestoreAction = ActionAfterRestore.Restart;

			// Replaces the designer's sample values ("5.012", "1.2 MB", a sample date) so they
			// never show at runtime. This runs before the form has a handle, where InvokeRequired
			// is false, so the reset happens directly.
			ResetInfoLabels();
		}

		/// <summary>
		/// Builds the full restore object graph by hand. The same zip facade, file utilities,
		/// database location and logger instances are shared by every collaborator, and this view
		/// is handed to both the validator and the presenter.
		/// </summary>
		public DatabaseRestoreView(IStopDbActivities stopDbActivities,
			IApplicationFacade applicationFacade) : this()
		{
			_applicationFacade = applicationFacade;

			XceedZipFacade zip = new XceedZipFacade();
			FileUtilities fileUtilities = new FileUtilities();
			var dbLocation = new CompactDatabaseLocation();

			BackupDiskSpaceCheck diskSpaceCheck = new BackupDiskSpaceCheck(
				fileUtilities,
				dbLocation,
				RestoreDiskSpaceMultiplier);

			BackupFileAttributeReader attributeReader = new BackupFileAttributeReader(zip, fileUtilities);
			DatabaseVersion databaseVersion = new DatabaseVersion();

			// DbPath comes from the same dbLocation that the disk space check and the read-only
			// check use, so all three work on the same database file. This settings instance is
			// shared by DatabaseRestore and the presenter.
			RestoreSettings restoreSettings = new RestoreSettings()
			{
				BackupPassword = DatabasePasswords.DatabaseBackupPassword,
				DbBackupPath = ccNameFactory.DB_BACKUP_FOLDER,
				DbPath = dbLocation.GetFilePath(),
				DbRestorePath = ccNameFactory.TEMP_SQL_RESTORE_FOLDER,
				IndexPath = ccNameFactory.LUCENE_INDEX_FOLDER,
				IndexRestorePath = ccNameFactory.LUCENE_INDEX_RESTORE_FOLDER
			};

			var logger = new ccLogger();
			DatabaseBackup databaseBackup = new DatabaseBackup(zip, fileUtilities, dbLocation, logger);
			BackgroundBackup backgroundBackup = new BackgroundBackup(databaseBackup);
			DatabaseRestore dbRestore = new DatabaseRestore(zip, fileUtilities, restoreSettings, logger);

			var backupFileValidator = new BackupFileValidator(zip, attributeReader);

			// The validator receives this view so it can show errors and confirmations through the
			// same message methods the presenter uses.
			RestoreValidator restoreValidator = new RestoreValidator(
				this,
				fileUtilities,
				diskSpaceCheck,
				backupFileValidator,
				attributeReader);

			// The only place _config is created. browseButton_Click reads LastBackupDir and
			// LastBackupFile from it.
			_config = new BackupConfig();
			var databaseReadOnlyCheck = new ReadOnlyDatabaseCheck(
				dbLocation,
				fileUtilities);

			// The presenter is created last because it takes nearly every object built above, plus
			// this view and the caller's stopDbActivities.
			_presenter = new DatabaseRestorePresenter(
				this,
				dbRestore,
				backgroundBackup,
				databaseVersion,
				fileUtilities,
				attributeReader,
				restoreSettings,
				stopDbActivities,
				_applicationFacade,
				restoreValidator,
				databaseReadOnlyCheck,
				logger);
		}

		#endregion Constructurs


		public string RestoreCompleteMessage { get; set; }

		public ActionAfterRestore PostRestoreAction { get; set; }

		public bool ProgressVisible
		{
			// BeginInvoke needs the form's window handle, so this setter and the other BeginInvoke
			// setters work only after the handle has been created.
			set
			{
                // BeginInvoke queues the change on the UI thread and returns at once, so the
                // setter can be called from a worker thread. The getter reads the control
                // directly, so it can still return the old value until the queued update runs. The
                // same applies to the other BeginInvoke setters below.
                this.BeginInvoke(new Action<bool>((visible) =>
                {
                    progressBar.Visible = visible;
                }), value);
			}
			get { return progressBar.Visible; }
		}

		public string StatusText
		{
			set
			{
                this.BeginInvoke(new Action<string>((text) =>
                {
                    statusLabel.Text = text;
                }), value);
			}
			get { return statusLabel.Text; }
		}

		/// <summary>
		/// The flag is stored synchronously, so OnClosing sees it at once, while the control
		/// changes below are only queued. One value drives everything: while running, the progress
		/// bar shows and Restore, Close and Browse are disabled.
		/// </summary>
		public bool RestoreIsRunning
		{
			set
			{
				_restoreRunning = value;
				// Each of these setters queues its own BeginInvoke, so setting RestoreIsRunning
				// from a worker thread is allowed. The queued control updates run later on the UI
				// thread, in this order.
				ProgressVisible = value;
				RestoreEnabled = !value;
				CancelEnabled = !value;
				BrowseEnabled = !value;
			}
			get { return _restoreRunning; }
		}

		public bool BrowseEnabled
		{
			set
			{
                this.BeginInvoke(new Action<bool>((enabled) =>
                {
                    browseButton.Enabled = enabled;
                }), value);
			}
			get { return browseButton.Enabled; }
		}

		public int ProgressValue
		{
			set
			{
                this.BeginInvoke(new Action<int>((progress) =>
                {
                    progressBar.Value = progress;
                }), value);
			}
			get { return progressBar.Value; }
		}

		public bool RestoreEnabled
		{
			set
			{
                this.BeginInvoke(new Action<bool>((enabled) =>
                {
                    restoreButton.Enabled = enabled;
                }), value);
			}
			get { return restoreButton.Enabled; }
		}

		public bool CancelEnabled
		{
			set
			{
                this.BeginInvoke(new Action<bool>((enabled) =>
                {
                    cancelButton.Enabled = enabled;
                }), value);
			}
			get { return cancelButton.Enabled; }
		}

		/// <summary>
		/// Uses Invoke rather than BeginInvoke, so the labels are already reset when the call
		/// returns to a worker thread.
		/// </summary>
		public void ResetInfoLabels()
		{
			// From a worker thread, Invoke re-enters this method on the UI thread and blocks until
			// it returns. The return stops the body from also running on the worker.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ResetInfoLabels));
				return;
			}

			const string defaultText = "No file selected";
			_sizeListViewItem.SubItems[1].Text = defaultText;
			_versionListViewItem.SubItems[1].Text = defaultText;
			_backupDateListViewItem.SubItems[1].Text = defaultText;
		}

		public void ShowBackupNotExistError()
		{
			const string errorMessage = "The backup file you selected does not exist.";

			// ShowMessage is modal and blocks, so RestoreIsRunning is cleared only after the user
			// dismisses the error.
			ShowMessage(errorMessage,
				"File Does Not Exist",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);

			// Clearing the running state re-enables the buttons and allows the dialog to close
			// after the error, so the user can pick another file or leave.
			RestoreIsRunning = false;
		}

		public bool ConfirmUserWantsToRestoreDataAndOverwriteExistingData()
		{
			string warnMessage = "Are you sure you want to restore this data?" +

				"\n\nRestoring this backup will overwrite all of your current " +
				Application.ProductName + " data." +

				"\n\nIf you are certain that you want to restore this data, click Yes below.";

			const string title = "Restore Database - Confirm";

			DialogResult result = WarnConfirm(warnMessage, title);
			// True only when the user clicks Yes. No is the default button, so pressing Enter
			// returns false.
			return result == DialogResult.Yes;
		}

		public void ClearRestoreFileName()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ClearRestoreFileName));
				return;
			}

			backupFileNameTextBox.Text = string.Empty;
		}

		/// <summary>
		/// Returns the dialog to its initial state. Restore stays disabled until a file is chosen
		/// again.
		/// </summary>
		public void Reset()
		{
			// ResetInfoLabels and ClearRestoreFileName have finished when they return, but the
			// setters in between are only queued. The _restoreRunning flag is not touched, so if
			// it is still true the dialog keeps refusing to close.
			ResetInfoLabels();
			ProgressValue = 0;
			ProgressVisible = false;
			BrowseEnabled = true;
			CancelEnabled = true;
			RestoreEnabled = false;
			StatusText = "Select a file to restore.";
			// Clearing the text box means a Restore click before a new Browse would pass an empty
			// path to the presenter.
			ClearRestoreFileName();
		}

		public bool ConfirmUserWantsToRestoreWithUnknownCurrentVersion()
		{
			const string warnMessage =
				"The version of your current database cannot be verified." +
				"\n\nYour database might be missing or damaged." +
				"\n\nWould you like to continue to restore your backup?";

			DialogResult result = WarnConfirm(warnMessage, "Database Missing or Damaged");
			return result == DialogResult.Yes;
		}


		#region Event Handlers

		private void browseButton_Click(object sender, EventArgs e)
		{
			// Initial folder priority: the file already selected, then the last backup location
			// from config, then the user's Documents folder.
			if (backupFileNameTextBox.Text != string.Empty)
			{
				// The text box holds the full path chosen earlier. FileInfo splits it so the
				// picker reopens in that folder with the file preselected.
				PopulateDialogWithCurrentlySelectedFile();
			}
			else if (_config.LastBackupDir != string.Empty)
			{
				PopulateDialogWithLastBackupFile();
			}
			else
			{
				// Used when no file is selected and the config has no last backup folder.
				openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			// If the user cancels the picker, the previous selection and info labels stay
			// unchanged.
			DialogResult res = openFileDialog.ShowDialog(this);
			if (res != DialogResult.OK)
			{
				return;
			}

			string filename = openFileDialog.FileName;
			backupFileNameTextBox.Text = filename;
			// The read-only text box is the only record of the selection. restoreButton_Click
			// reads the path back from it.
			_presenter.SelectBackupFile(filename);
		}

		private void PopulateDialogWithCurrentlySelectedFile()
		{
			FileInfo info = new FileInfo(backupFileNameTextBox.Text);
			openFileDialog.FileName = info.Name;
			openFileDialog.InitialDirectory = info.DirectoryName;
		}

		private void PopulateDialogWithLastBackupFile()
		{
			openFileDialog.InitialDirectory = _config.LastBackupDir;
			// If LastBackupFile is empty, the picker opens in LastBackupDir with no file
			// preselected.
			openFileDialog.FileName = _config.LastBackupFile;
		}

		/// <summary>
		/// These setters touch the list items directly with no marshalling, so callers must already
		/// be on the UI thread.
		/// </summary>
		public string DatabaseSize
		{
			set
			{
				_sizeListViewItem.SubItems[1].Text = value;
			}
		}

		public DateTime BackupDate
		{
			set
			{
				// ToShortDateString formats the date with the current culture, so the text differs
				// between locales.
				_backupDateListViewItem.SubItems[1].Text = value.ToShortDateString();
			}
		}

		public string Version
		{
			set
			{
				_versionListViewItem.SubItems[1].Text = value;
			}
		}

		public void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir)
		{
			// Converts bytes to whole megabytes by truncating, for example 3,670,016 bytes is 3.5
			// MB and shows as 3.
			int megabytesNeeded = (int) (estimatedSize/FileUtilities.MegaBytes);

			ShowMessage(
				"There is not enough free disk space on " + rootDir +
				" to execute the restore. Please free at least "
					+ megabytesNeeded + " Megabytes to continue.",
				"Backup Error",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);

			// Cleared after the modal message, as in the other error methods that end a running
			// restore.
			RestoreIsRunning = false;
		}

		public void ShowBackupTooNewMessage(Version backupVersion, Version currentVersion)
		{
			// {0} appears twice and takes the product name both times. The versions are formatted
			// with Version.ToString.
			string message = string.Format(
				"The backup file you are trying to restore is from a later version of {0}." +
				"\n\nBackup:{1}\nCurrent:{2}" +
				"\n\nThis version of {0} does not support that backup.",
				Application.ProductName, backupVersion, currentVersion);

			ShowMessage(message,
				"Backup Version Is Incompatible",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);

			RestoreIsRunning = false;
		}

		public bool ConfirmUserWantsToRestoreOlderVersion(Version backupVersion, Version currentVersion)
		{
			string warnMessage = string.Format(
				"The backup file you are trying to restore is from an earlier version of NeatWorks." +
				"\n\nBackup: {0}\nCurrent: {1}\n\n" +
				"Do you still want to restore this backup?",
				backupVersion, currentVersion);

			DialogResult result = WarnConfirm(warnMessage, "Backup Version Is From Previous Version");
			// True only for Yes, so a declined downgrade returns false to the caller.
			return result == DialogResult.Yes;
		}

		/// <summary>
		/// Shows RestoreCompleteMessage, which defaults to the restart text set in the
		/// parameterless constructor and can be replaced through the property.
		/// </summary>
		public void ShowRestoreCompleteRestartMessage()
		{
			// The DialogResult is discarded because the message box has only an OK button.
			ShowMessage(RestoreCompleteMessage,
				"Restore Successful",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button1);
		}


		public bool ConfirmUserWantsToRestoreAfterFailedRollbackBackup()
		{
			string warnMessage = string.Format(
				"While preparing your restore, {0} could not connect to your existing database." +
				"\n\nRestoring this backup should resolve this issue." +
				"\n\nDo you want to continue?", Application.ProductName);
			// Returns true only for Yes. No is the default button here too, as in every
			// WarnConfirm prompt.
			DialogResult result = WarnConfirm(warnMessage, "Restore Error");
			return result == DialogResult.Yes;
		}

		public void ShowRestoreFailedError()
		{
			string message = string.Format(
				"The restore was unsuccessful." +
				"\n\n{0} will now exit." +
				"\n\nIf this problem persists, contact Customer Support.",
				Application.ProductName);

			// Unlike ShowBackupNotExistError, this method does not clear RestoreIsRunning, so
			// while the flag is true the buttons stay disabled and closing is refused.
			ShowMessage(message,
				"Restore Failed.",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);
		}

		public void ShowInvalidBackupFileError()
		{
			const string message = "The selected file is not a valid NeatWorks backup file.";

			// This method and ShowBackupFilePermissionError only show a message. They change no
			// running state or button state.
			ShowMessage(message,
				"Invalid Backup File",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);
		}

		public void ShowBackupFilePermissionError()
		{
			const string message = "You do not have permission to read the selected backup file." +
				" Please check that you have selected the correct file.";

			ShowMessage(message,
				"Permission Denied",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);
		}

		public void DisplayErrorMessage(string message)
		{
			// Shows the caller's text under a fixed "Error" caption, then clears the running state
			// so the user can retry or close.
			ShowMessage(message,
				"Error",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);

			RestoreIsRunning = false;
		}

		private void restoreButton_Click(object sender, EventArgs e)
		{
			// Passes whatever path is in the read-only text box. The text box is only filled by
			// the browse dialog.
			_presenter.StartRestore(backupFileNameTextBox.Text, PostRestoreAction);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Close goes through OnClosing, so it has no effect while RestoreIsRunning is true.
			// While a restore runs, the button is disabled as well.
			this.Close();
		}

		#endregion Event Handlers


		/// <summary>
		/// Gives Browse the initial focus because selecting a file is the first step. Restore stays
		/// disabled until then.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// Focus is requested before base.OnLoad raises the Load event.
			browseButton.Focus();
			base.OnLoad(e);
		}

		/// <summary>
		/// Refuses every close while a restore runs, including Escape through CancelButton and the
		/// title bar close button, so the dialog cannot close in the middle of a restore.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Reads _restoreRunning through the getter. Because the flag is set synchronously, a
			// close request right after a restore starts is already refused.
			if (RestoreIsRunning)
			{
				e.Cancel = true;
				return;
			}
			base.OnClosing(e);
		}

		#region Message Methods

		/// <summary>
		/// Matches ShowMessage's signature so Invoke can call ShowMessage again on the UI thread
		/// with the same arguments.
		/// </summary>
		private delegate DialogResult MessageInvoker(string message, string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton);

		private DialogResult ShowMessage(string message, string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			// Uses synchronous Invoke because the caller needs the DialogResult. A worker thread
			// blocks until the user answers.
			if (InvokeRequired)
			{
				// Invoke returns the method's result as object, so the cast recovers the user's
				// answer for the worker thread.
				return (DialogResult)Invoke(new MessageInvoker(ShowMessage),
					message, caption, buttons, icon, defaultButton);
			}

			// Passing this as the owner makes the message box modal to the dialog and keeps it in
			// front of it.
			return MessageBox.Show(this, message, caption, buttons, icon, defaultButton);
		}

		/// <summary>
		/// Button2 makes No the default, so pressing Enter declines the warning instead of
		/// confirming it.
		/// </summary>
		private DialogResult WarnConfirm(string message, string caption)
		{
			return ShowMessage(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);
		}

		#endregion Message Methods

		protected override void Dispose(bool disposing)
		{
			// components is disposed only when the call comes from Dispose and it was created.
			// base.Dispose then releases the child controls and the window.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls inside a 3-column, 9-row table in which the middle column takes the
		/// leftover width. The list rows are added in version, size, date order, which the
		/// constructor's index lookups depend on. Restore starts disabled, the path box is
		/// read-only with no tab stop, and the file picker accepts only *.nwbak files.
		/// </summary>
		private void InitializeComponent()
		{
			ListViewItem versionItem = new ListViewItem(new string[] { "Database Version", "5.012" }, -1);
			ListViewItem sizeItem = new ListViewItem(new string[] { "Database Size", "1.2 MB" }, -1, Color.Empty, SystemColors.Window, null);
			ListViewItem backupDateItem = new ListViewItem(new string[] { "Backup Date", "05/25/2009" }, -1);
			this.restoreButton = new StandardButton();
			this.step1Label = new LabelWithHorizontalDivider();
			this.backupFileNameTextBox = new TextBox();
			this.browseButton = new StandardButton();
			this.openFileDialog = new OpenFileDialog();
			this.step2Label = new LabelWithHorizontalDivider();
			this.cancelButton = new StandardButton();
			this.progressBar = new GlassyProgressBar();
			this.statusLabel = new Label();
			this.listView1 = new UnselectableListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.label1 = new Label();
			this.labelWithHorizontalDivider1 = new LabelWithHorizontalDivider();
			this.label2 = new Label();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// restoreButton
			// 
			this.restoreButton.Anchor = AnchorStyles.Right;
			this.restoreButton.Enabled = false;
			this.restoreButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.restoreButton.Location = new Point(223, 328);
			this.restoreButton.Margin = new Padding(3, 10, 3, 3);
			this.restoreButton.Name = "restoreButton";
			this.restoreButton.Size = new Size(75, 23);
			this.restoreButton.TabIndex = 2;
			this.restoreButton.Text = "&Restore";
			this.restoreButton.Click += new EventHandler(this.restoreButton_Click);
			// 
			// step1Label
			// 
			this.step1Label.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.step1Label, 3);
			this.step1Label.Dock = DockStyle.Fill;
			this.step1Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.step1Label.Location = new Point(3, 10);
			this.step1Label.Margin = new Padding(3, 10, 3, 15);
			this.step1Label.MinimumSize = new Size(0, 13);
			this.step1Label.Name = "step1Label";
			this.step1Label.Size = new Size(376, 13);
			this.step1Label.TabIndex = 1;
			this.step1Label.Text = "Step 1: Select the backup file to restore";
			// 
			// backupFileNameTextBox
			// 
			this.backupFileNameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.backupFileNameTextBox, 2);
			this.backupFileNameTextBox.Location = new Point(28, 42);
			this.backupFileNameTextBox.Margin = new Padding(28, 3, 6, 3);
			this.backupFileNameTextBox.Name = "backupFileNameTextBox";
			this.backupFileNameTextBox.ReadOnly = true;
			this.backupFileNameTextBox.Size = new Size(267, 20);
			this.backupFileNameTextBox.TabIndex = 2;
			this.backupFileNameTextBox.TabStop = false;
			// 
			// browseButton
			// 
			this.browseButton.AutoEllipsis = true;
			this.browseButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.browseButton.Location = new Point(304, 41);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new Size(75, 23);
			this.browseButton.TabIndex = 1;
			this.browseButton.Text = "&Browse...";
			this.browseButton.Click += new EventHandler(this.browseButton_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "nwbak";
			this.openFileDialog.Filter = "Database Backup Files (*.nwbak)|*.nwbak";
			this.openFileDialog.RestoreDirectory = true;
			this.openFileDialog.Title = "Select a backup file";
			// 
			// step2Label
			// 
			this.step2Label.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.step2Label, 3);
			this.step2Label.Dock = DockStyle.Fill;
			this.step2Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.step2Label.Location = new Point(3, 82);
			this.step2Label.Margin = new Padding(3, 15, 3, 15);
			this.step2Label.MinimumSize = new Size(0, 13);
			this.step2Label.Name = "step2Label";
			this.step2Label.Size = new Size(376, 13);
			this.step2Label.TabIndex = 4;
			this.step2Label.Text = "Step 2: Confirm backup file details";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new Point(304, 328);
			this.cancelButton.Margin = new Padding(3, 10, 3, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "&Close";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = AnchorStyles.Left;
			this.progressBar.Location = new Point(40, 333);
			this.progressBar.Margin = new Padding(40, 10, 3, 3);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(151, 13);
			this.progressBar.SmoothAnimation = true;
			this.progressBar.TabIndex = 8;
			this.progressBar.TabStop = false;
			this.progressBar.Visible = false;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.statusLabel, 3);
			this.statusLabel.Dock = DockStyle.Fill;
			this.statusLabel.Location = new Point(40, 304);
			this.statusLabel.Margin = new Padding(40, 3, 3, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(339, 13);
			this.statusLabel.TabIndex = 9;
			this.statusLabel.Text = "Select a file to restore.";
			// 
			// listView1
			// 
			this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.tableLayoutPanel1.SetColumnSpan(this.listView1, 3);
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			versionItem.StateImageIndex = 0;
			sizeItem.StateImageIndex = 0;
			backupDateItem.StateImageIndex = 0;
			this.listView1.Items.AddRange(new ListViewItem[] { versionItem, sizeItem, backupDateItem });
			this.listView1.Location = new Point(50, 133);
			this.listView1.Margin = new Padding(50, 10, 30, 3);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(302, 109);
			this.listView1.TabIndex = 10;
			this.listView1.TabStop = false;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Property";
			this.columnHeader1.Width = 140;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 144;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(25, 110);
			this.label1.Margin = new Padding(25, 0, 3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(76, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "File Properties:";
			// 
			// labelWithHorizontalDivider1
			// 
			this.labelWithHorizontalDivider1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.labelWithHorizontalDivider1, 3);
			this.labelWithHorizontalDivider1.Dock = DockStyle.Fill;
			this.labelWithHorizontalDivider1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelWithHorizontalDivider1.Location = new Point(3, 260);
			this.labelWithHorizontalDivider1.Margin = new Padding(3, 15, 3, 15);
			this.labelWithHorizontalDivider1.MinimumSize = new Size(0, 13);
			this.labelWithHorizontalDivider1.Name = "labelWithHorizontalDivider1";
			this.labelWithHorizontalDivider1.Size = new Size(376, 13);
			this.labelWithHorizontalDivider1.TabIndex = 4;
			this.labelWithHorizontalDivider1.Text = "Step 3: Restore the backup file";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(25, 288);
			this.label2.Margin = new Padding(25, 0, 3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(77, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Current Status:";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.step1Label, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 2, 8);
			this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.restoreButton, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.backupFileNameTextBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelWithHorizontalDivider1, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.step2Label, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.browseButton, 2, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(20, 10);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 9;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(382, 355);
			this.tableLayoutPanel1.TabIndex = 12;
			// 
			// DatabaseRestoreView
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(422, 385);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseRestoreView";
			this.Padding = new Padding(20, 10, 20, 20);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Restore Database";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
