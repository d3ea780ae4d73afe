/*
 * Starts the desktop application and tears it down again. It first refuses to run beside the
 * Contact Sync Reset tool, a second instance or the Backup/Restore Utility. It then validates the
 * database, installs exception handlers and logging, and checks fonts. A background worker reads
 * the license while the splash screen and module set are prepared. Main waits for that worker
 * before acting on the shared licenseState, then updates tax data, builds the user session and
 * runs the MDI parent form. Paths that leave the try block flush logs, close connections and
 * mutexes, optionally restart, and end the process.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

#region MiraTro Project References

using com.elmeren.state;
using com.elmeren.user.security;
using com.elmeren.gui;
using com.elmeren.utilities;
using com.elmeren.utilities.interop;
using com.elmeren.gui.forms;
using MiraTro.Components.Logging;
using com.elmeren.gui.popupmessages;
using MiraTro.Components.Database;
using MiraTro.Components.Utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Properties;

#endregion MiraTro Project References

internal static class Program
{
    /// <summary>
    /// Passed to the error logger as the class name for entries logged from this class.
    /// </summary>
    private const String sCLASS_NAME = "Program";
    /// <summary>
    /// Written on the license worker thread by bwLicenseCheck_DoWork and read by
    /// HandleCurrentLicenseState only after Main has polled the worker until it is no longer busy.
    /// </summary>
    private static LicenseState licenseState;

    /// <summary>
    /// Lets the license prompt re-enter itself on the splash screen's thread through
    /// Control.Invoke.
    /// </summary>
    private delegate bool GetLicenseInformationFromUserCallback();
    private delegate void ShowLicenseFailedDialogCallback();

    /// <summary>
    /// Windows Forms requires a single-threaded apartment on the UI thread for dialogs, clipboard
    /// and drag-and-drop.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        ccThreadManager.NameMyThread("Main");
        #region Enable Logging

        ccLogger.Enabled = true; 

        ccDBCLogger.Enabled = false;

        #endregion Enable Logging

        // The lookup is by process name without extension, and any match blocks startup. The
        // return happens before the try block, so the finally cleanup below does not run on this
        // path.
        if (Process.GetProcessesByName("NRContactSyncReset").Length > 0)
        {
            MessageBox.Show(
                Application.ProductName + " can not be run while the Contact Sync Reset tool is running.",
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            Application.Exit();

            return;
        }

        try
        {
            // Windows Forms requires this call before the first window is created, or it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();
            Boolean bRunningAsAnotherUser_ = false;
            // When no instance is found, this check also creates the single-launch mutex, which
            // the finally block later releases through CloseAllMutexes.
            if (IsAppAlreadyRunning(args, ref bRunningAsAnotherUser_))
            {
                if (bRunningAsAnotherUser_)
                {
                    MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.CantLaunchWhileRunningAsAnotherUserText),
                        ccTokenManager.DeTokenize(Properties.Resources.CantLaunchWhileRunningAsAnotherUserCaption));
                }
                else
                {
                    // Hands the command-line arguments to the running instance and brings its
                    // window forward. This process then leaves through the finally block.
                    SwitchToAlreadyRunningInstance(args);
                }

                return;
            }

            // This check only queries the utility's mutex and does not create one. The user is
            // told which case applies inside the method.
            if (IsBackupRestoreUtilityAlreadyRunning())
            {
                return;
            }

            PeltaBex.SynoNix.SDK.Interop.ProcessingServices.Initialize();

            // A failed validation ends the process here through Environment.Exit, before exception
            // handlers and logging exist. Any exception goes to the catch block below.
            ValidateDatabaseFiles();

            SetupExceptionHandlers();

            SetupLogging();

            // A missing font has already been reported to the user, so startup simply stops here.
            if (PerformBadFontCheck())
                return;

            // Perform license check in background
            BackgroundWorker bwLicenseCheck_ = new BackgroundWorker();
            bwLicenseCheck_.DoWork +=
                new DoWorkEventHandler(bwLicenseCheck_DoWork);
            // GetLicenseState runs on a pool thread while the splash screen, module flags and
            // config defaults are prepared below.
            bwLicenseCheck_.RunWorkerAsync();

            // Configure NeatWorks instance
            ProductModule enabledModules_ = 0;
            // Flags are OR-ed into one value. Inbox is included because
            // ProductConfiguration.ConfigureProduct throws if the default module is not in the
            // enabled set.
            enabledModules_ |= ProductModule.Tax;
            enabledModules_ |= ProductModule.Document;
            enabledModules_ |= ProductModule.Receipt;
            enabledModules_ |= ProductModule.BusinessCard;
            enabledModules_ |= ProductModule.Inbox;
            
            ProductConfiguration.DefaultModule = ProductModule.Inbox;
            ProductConfiguration.EnabledModules = enabledModules_;

            ccSplashScreen.ShowSplashScreen();

            ConfigFileManager.WriteDefaultValues();

            AppStartupStatus.SetNextStep(StartupStep.LicenseCheck);
            // Polls every 100 ms. The worker has no completion handler, so this loop is the only
            // synchronisation before licenseState is read.
            while (bwLicenseCheck_.IsBusy)
            {
                Thread.Sleep(100);
            }

            // A failed or revoked license ends the process with exit code 0 inside this call.
            HandleCurrentLicenseState();

            AppStartupStatus.SetNextStep(StartupStep.TaxUpdate);
            // Runs synchronously on the main thread. Exceptions from the update controller reach
            // the catch block below.
            CheckForTaxDataUpdates();

            AppStartupStatus.SetNextStep(StartupStep.UserSession);       
            SetupUserSession();

            MDIParent mMDIParent;
            // The first argument, when present, is handed to MDIParent as the database name.
            if (args.Length > 0)
            {
                //first argument is the database name
                mMDIParent = new MDIParent(args[0]);
            }
            else
            {
                mMDIParent = new MDIParent();
            }

            if (mMDIParent.CloseApplication)
            {
                //this case can only happen if the user clicked cancel at the login or
                //the startup wizard dialogs
                Application.Exit();
            }
            else
            {

                ccGeneralUtil.systemMeetsMinimumRequirments();

                // Blocks until the main form closes. Exceptions on the message loop go to
                // OnGuiUnhandedException rather than the catch block.
                Application.Run(mMDIParent);               

            }
        }
        catch (System.Exception ex)
        {
            // This inner try ensures that a failure while hiding the splash screen or logging
            // still produces a message box with the second exception's text.
            try
            {
                HideSplashScreen();
                ccErrorLogger.logError("MDIParent", "Main", ex, ex.Message, false, true);
                // A database login failure is recognised only by this substring of the message.
                // Every other exception shows the generic error text with ex.Message.
                if (ex.Message.Contains("Login failed for user"))
                {
                    MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.CantLaunchNoDB), Properties.Resources.DBNotRunning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(string.Format(ccTokenManager.DeTokenize(Properties.Resources.MiraTroError), ex.Message), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Exception ex2)
            {
                MessageBox.Show(string.Format(ccTokenManager.DeTokenize(Properties.Resources.MiraTroError), ex2.Message), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        finally
        {
            // Flushing is wrapped on its own so that a logging failure still lets connections and
            // mutexes be closed below.
            try
            {
                ccDBCLogger.logToLogNow();
                ccMessageLogger.logToLogNow();
            }
            catch (System.Exception ex3)
            {
                MessageBox.Show(string.Format(ccTokenManager.DeTokenize(Properties.Resources.MiraTroError), ex3.Message), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            DBConnection.CloseConnections();
            ApplicationProcessWindowUtility.CloseAllMutexes();
            // A restart request from elsewhere in the application starts a new instance here
            // before this process exits.
            if (ApplicationFacade.ShouldRestart)
            {
                Application.Restart();
            }

            // Every path that reaches this finally block ends the process with exit code 1,
            // including a normal close of the main form.
            Environment.Exit(1);
            Process.GetCurrentProcess().Kill();

        }
    }

    /// <summary>
    /// Checks for data updates from the web and updates in the background.
    /// </summary>
    private static void CheckForTaxDataUpdates()
    {
        // Dependency objects are being 'newed', but these concrete items can be swapped out
        // to perform other work or to simulate, test cases, etc.
        PeltaBex.SynoNix.TaxUpdate.ITaxDataSetParser dsParser_ = new PeltaBex.SynoNix.TaxUpdate.TaxDataSetXmlParser();
        // The single dataset parser created above is shared by both web access and disk access.
        PeltaBex.SynoNix.TaxUpdate.ITaxDataInfoParser tdiParser_ = new PeltaBex.SynoNix.TaxUpdate.TaxDataInfoXmlParser();
        PeltaBex.SynoNix.TaxUpdate.ITaxDataWebAccess webAccess_ = new PeltaBex.SynoNix.TaxUpdate.TaxDataWebAccess(tdiParser_, dsParser_);
        PeltaBex.SynoNix.TaxUpdate.ITaxDataDiskAccess diskAccess_ = new PeltaBex.SynoNix.TaxUpdate.TaxDataDiskAccess(dsParser_);
        PeltaBex.SynoNix.TaxUpdate.ITaxDataDbAccess dbAccess_ = new PeltaBex.SynoNix.TaxUpdate.TaxDataDbAccess();
        // The controller receives the web, disk and database access objects through its
        // constructor, so each dependency can be replaced independently.
        PeltaBex.SynoNix.TaxUpdate.ITaxInfoUpdateController updateController_ = new PeltaBex.SynoNix.TaxUpdate.TaxInfoUpdateController(webAccess_, diskAccess_, dbAccess_);

        updateController_.UpdateTaxData();
    }

    /// <summary>
    /// Ensures that the DB file is present and in a shareable state.
    /// </summary>
    private static void ValidateDatabaseFiles()
    {
        // A new installation has no database: its files are made from the schema scripts first.
        DatabaseCreator.CreateMissingDatabaseFiles();

        MiraTro.Components.Database.CompactDatabaseLocation databaseLocation_ = new CompactDatabaseLocation();
        MiraTro.Components.IO.IFileUtilities fileUtilities_ = new MiraTro.Components.IO.FileUtilities();
        MiraTro.Components.Database.IDatabaseConnection databaseConnection_ = new DatabaseConnection();
        MiraTro.Components.Database.DatabaseValidator databaseValidator_ = new MiraTro.Components.Database.DatabaseValidator(databaseLocation_, fileUtilities_, databaseConnection_);

        // This should never happen but, if it does, we need to make it clear what to do
        String sDBFilePath_ = databaseLocation_.GetFilePath();
        // Drops one trailing backslash for the message text only, so a path ending in "Data\" is
        // shown as "Data".
        if (sDBFilePath_.Substring(sDBFilePath_.Length - 1, 1).Equals("\\"))
        {
            sDBFilePath_ = sDBFilePath_.Substring(0, sDBFilePath_.Length - 1);
        }
        // The validator works from the same location object whose path is shown in the message.
        if (!databaseValidator_.IsValid())
        {
            MessageBox.Show(
                Application.ProductName + " cannot access the NeatWorks database in " + sDBFilePath_ + ".\n\nIf this error continues, please call Customer Support to resolve this problem.",
                Application.ProductName + " Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            // Environment.Exit called from inside Main's try block skips Main's finally block, so
            // its log flush and mutex cleanup do not run on this path.
            Environment.Exit(1);
        }
    }

    /// <summary>
    /// Checks to see whether the application is already running.
    /// </summary>
    /// <param name="sArgs_">The command line arguments if applicable.</param>
    /// <param name="bRunningAsAnotherUser_">True if running as another user.</param>
    /// <returns>True if the application is already running.</returns>
    private static bool IsAppAlreadyRunning(String[] sArgs_, ref Boolean bRunningAsAnotherUser_)
    {
        // An exact, case-sensitive "/restart" first argument skips the check, and this method then
        // creates no mutex.
        if (sArgs_.Length > 0 && sArgs_[0].Equals("/restart"))
        {
            return false;
        }

        // The utility sets the ref flag when the running instance belongs to another user, so Main
        // can choose between a message and switching windows.
        Boolean bIsValid_ = ApplicationProcessWindowUtility.IsAppRunningAndCreateMutexIfNot(MiraTro.Components.Properties.Resources.NEATWORKS_SINGLE_LAUNCH_MUTEX_NAME, Application.ProductName, ref bRunningAsAnotherUser_);

        return bIsValid_;
    }

    /// <summary>
    /// Checks to see whether the Backup/Restore Utility is already running.
    /// </summary>
    /// <returns>True if the Backup/Restore Utility is already running.</returns>
    private static bool IsBackupRestoreUtilityAlreadyRunning()
    {
        Boolean bRunningAsAnotherUser_ = false;
        // This flag is local and serves only to choose between the two messages below.
        Boolean bIsValid_ = ApplicationProcessWindowUtility.IsAppRunning(MiraTro.Components.Properties.Resources.BACKUPRESTOREUTILITY_SINGLE_LAUNCH_MUTEX_NAME, ref bRunningAsAnotherUser_);

        if (bIsValid_)
        {
            if (bRunningAsAnotherUser_)
            {
                MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.BackupRestoreUtilityRunningAsAnotherUserText),
                        ccTokenManager.DeTokenize(Properties.Resources.BackupRestoreUtilityRunningCaption));
            }
            else
            {
                MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.BackupRestoreUtilityRunningText),
                        ccTokenManager.DeTokenize(Properties.Resources.BackupRestoreUtilityRunningCaption));
            }

            // This is always true here; the false case falls through to the return below.
            return bIsValid_;
        }

        return false;
    }

    /// <summary>
    /// Perform the license check
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void bwLicenseCheck_DoWork(object sender, DoWorkEventArgs e)
    {
        // The name identifies the worker thread in thread-aware logs.
        Thread.CurrentThread.Name = "LicenseCheck";

        //start license verification
        licenseState = GetLicenseState();
    }

    /// <summary>
    /// Handles the license state. The user may be prompted to enter a license.
    /// </summary>
    private static void HandleCurrentLicenseState()
    {
        Boolean succeeded;
        // The three known states map to continue (Valid), prompt (NotEntered) or fail (Revoked).
        switch (licenseState)
        {
            case LicenseState.Valid:
                succeeded = true;
                break;
            case LicenseState.NotEntered:
                succeeded = GetLicenseInformationFromUser();
                break;
            case LicenseState.Revoked:
                ShowLicenseFailedDialog();
                succeeded = false;
                break;
            default:
                // Any other enum value throws, and Main's catch block reports it.
                throw new InvalidOperationException("Unknown license state: " + licenseState);
        }

        if (!succeeded)
        {
            // Exit code 0 marks a licensing stop. As with the database check, Main's finally block
            // is skipped.
            Environment.Exit(0);
        }
    }
    /// <summary>
    /// Switches to the already running instance and transmits these arguments to it.
    /// </summary>
    /// <param name="sArgs_">Command line arguments or don't care.</param>
    private static void SwitchToAlreadyRunningInstance(String[] sArgs_)
    {
        try
        {
            // Transmit our command-line args to the NW client
            WindowsShellFileHandler oWindowsShellFileHandler_ = new WindowsShellFileHandler(new User32Facade());
            // SendMessage writes the arguments to a temp file named from a numeric id. It blocks
            // on the named event until the running instance's main window is visible, then posts
            // the id as lParam. Empty arguments return at once without waiting.
            oWindowsShellFileHandler_.SendMessage(sArgs_);

            ApplicationProcessWindowUtility.SwitchToCurrentInstance(Process.GetCurrentProcess(), Application.ProductName + ".exe");
        }
        catch (Exception ex)
        {
            // Only an exception whose message equals the AccessDenied resource text is shown to
            // the user. Anything else is rethrown to Main's catch.
            if (ex.Message.Equals(Properties.Resources.AccessDenied))
            {
                MessageBox.Show(ccTokenManager.DeTokenize(Properties.Resources.OnlyOneCopyCanRun),
                            ccTokenManager.DeTokenize(Properties.Resources.ErrorOpening),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
            else
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Handle generic exceptions.
    /// </summary>
    private static void SetupExceptionHandlers()
    {
        // Covers exceptions on any thread. Application.ThreadException only covers exceptions
        // raised inside the UI message loop.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        Application.ThreadException += OnGuiUnhandedException;
    }

    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        HandleUnhandledException(e.ExceptionObject);
    }

    private static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
    {
        HandleUnhandledException(e.Exception);
    }

    private static void HandleUnhandledException(Object o)
    {
        // ExceptionObject may be something other than an Exception. That case is wrapped with the
        // object's type and ToString text so the logger gets an Exception.
        Exception ex = o as Exception;
        if (ex == null)
        {
            string msg = o.GetType() + Environment.NewLine + o;
            ex = new Exception(msg);
        }

        // An out-of-memory exception is logged twice: once here with the "Out Of Memory" note and
        // again by the general log call below.
        if (ex is OutOfMemoryException)
        {
            MessageBox.Show(
                Application.ProductName + " has detected that you are running low on available memory. Please close and restart " + Application.ProductName + ". To further increase the amount of available memory, please close any other large programs currently open on your computer.",
                "Out Of Memory",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            ccErrorLogger.logError(sCLASS_NAME, "HandleUnhandledException", ex, "Out Of Memory", false, true);
        }

        //Thread abort is thrown when we close the application normally. We do not need to log this anymore.
        if (!(ex is System.Threading.ThreadAbortException))
        {
            // Everything except ThreadAbortException reaches the generic error log.
            ccErrorLogger.logError(sCLASS_NAME, "HandleUnhandledException", ex);
        }
    }
    #region Setup Routines

    /// <summary>
    /// Setup MiraTro logging.
    /// </summary>
    private static void SetupLogging()
    {
        // The last argument passes whether a debugger is attached.
        ccErrorLogger.startLogging(false, true, true, 300, Debugger.IsAttached);
        ccMessageLogger.startLogging(ccMessageLogger.ALL);
    }

    /// <summary>
    /// Checks for missing fonts in the system.
    /// </summary>
    /// <returns>True if there is a font missing, or false if there are no missing fonts.</returns>
    private static Boolean PerformBadFontCheck()
    {
        String sMissingFont_ = FontChecker.CheckFontSet(true);

        // An empty string means all fonts were found. Any other value is the name shown in the
        // error message.
        if (sMissingFont_ != "")
        {
            MessageBox.Show(string.Format(ccTokenManager.DeTokenize(Properties.Resources.CantLaunchBadFont), sMissingFont_),
                Properties.Resources.FontsMissing, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        return false;
    }

    /// <summary>
    /// This method gets the current license state from the MiraTro license file.
    /// </summary>
    /// <returns></returns>
    private static LicenseState GetLicenseState()
    {
        try
        {
            using (ccNRLicenseManager licenseManager_ = new ccNRLicenseManager())
            {
                // The manager is disposed whether the read returns or throws.
                return licenseManager_.GetLicenseState();
            }
        }
        catch (Exception ex_)
        {
            ccErrorLogger.logError(sCLASS_NAME, "LicenseIsValid", ex_, "", false, true);
            // Any failure while reading the license is logged and treated as NotEntered, so the
            // user is prompted instead of startup stopping.
            return LicenseState.NotEntered;
        }
    }

    private static bool GetLicenseInformationFromUser()
    {
        // This is called from the main thread while the splash screen runs on its own thread. The
        // call re-enters itself on the splash thread so the license dialog is owned there, and the
        // re-entered call then takes the try path.
        if (ccSplashScreen._splashScreen.InvokeRequired)
        {
            GetLicenseInformationFromUserCallback d_ = new GetLicenseInformationFromUserCallback(GetLicenseInformationFromUser);
            return (bool)ccSplashScreen._splashScreen.Invoke(d_, new object[] { });
        }
        try
        {
            using (ccNRLicenseManager licenseManager_ = new ccNRLicenseManager())
            {
                // Only a Valid result from the prompt counts as success. Any other state makes
                // HandleCurrentLicenseState exit the process.
                return licenseManager_.GetLicenseInformationFromUser() == LicenseState.Valid;
            }
        }
        catch (Exception ex)
        {
            // The splash screen is hidden first so the error box is not hidden behind it.
            HideSplashScreen();
            MessageBox.Show("An error occurred while verifying product licensing: \n\n" + ex.Message + "\n\nContact support for assistance.",
                            "Licensing Verification Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            ccErrorLogger.logError(sCLASS_NAME, "LicenseIsValid", ex, "", false, true);
            return false;
        }
    }

    private static void ShowLicenseFailedDialog()
    {
        // Unlike the license prompt, this method also handles a missing splash screen by showing
        // the dialog on the current thread.
        if (ccSplashScreen._splashScreen != null && ccSplashScreen._splashScreen.InvokeRequired)
        {
            ShowLicenseFailedDialogCallback d_ = new ShowLicenseFailedDialogCallback(ShowLicenseFailedDialog);
            ccSplashScreen._splashScreen.Invoke(d_, new object[] { });
        }
        else
        {
            using (ccNRLicenseManager licenseManager_ = new ccNRLicenseManager())
            {
                licenseManager_.ShowActivationFailedDialog();
            }
        }
    }

    public static void SetupUserSession()
    {
        ccSystemSession mySession = new ccSystemSession();
        ccObjectManager.setSystemSession(mySession);
        // User access is created and registered only when the session's UserID has non-empty text.
        if (mySession.UserID.ToString().Length > 0)
        {
            ccUserAccess myUserAccess = new ccUserAccess(mySession.UserID);
            ccObjectManager.setUserAccess(myUserAccess);
        }
    }

    public static void HideSplashScreen()
    {
        try
        {
          ccSplashScreen.HideSplashScreen();
        }
        catch (Exception)
        {
            // If hiding the splash screen throws, its thread is killed through the thread manager
            // instead.
            ccThreadManager.KillThread(enumThreads.SplashScreen);
        }
    }
    
    #endregion

}
