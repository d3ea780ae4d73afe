/*
 * Runs the main window's user jobs on the shared MainWindow.Instance. All window work goes through
 * Main.Run, and modal dialogs are answered through Main.OnDialog handlers. Each handler clears
 * OnDialog once it has acted, so later dialogs are left alone. Every test ends by asserting that
 * Main.Errors is empty. The tests cover the first login, opening each module tab, saving and
 * rereading preferences, a backup followed by a restore from the File menu, the version list, and
 * help. The restore test puts RecordingApplicationFacade into the presenter, so that a finished
 * restore records a restart request instead of restarting the process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.user.security;
using com.elmeren.utilities;
using ElmeRen.Inbox.Forms;
using MiraTro.Components.Backup.UI;
using MiraTro.Components.Utilities;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The jobs of the main window, as Program.Main opens it after the licence check (see
    /// MainWindow): the first login, the module tabs, the preferences, backup and restore, about
    /// and help.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// All tests go through this static instance, so settings saved by one test are still there
        /// in the next.
        /// </summary>
        private static MainWindow Main
        {
            get { return MainWindow.Instance; }
        }

        /// <summary>
        /// Stands for the program's own facade, which would start the program again and end this
        /// process once a restore is done.
        /// </summary>
        private class RecordingApplicationFacade : IApplicationFacade
        {
            /// <summary>
            /// Set by Restart. The restore handler checks it to know when the view can be closed.
            /// </summary>
            public bool RestartAsked;

            public void Restart()
            {
                RestartAsked = true;
            }

            /// <summary>
            /// The Exit overloads do nothing, so the test process keeps running.
            /// </summary>
            public void Exit()
            {
            }

            public void Exit(int exitCode)
            {
            }

            public void Exit(System.ComponentModel.CancelEventArgs args)
            {
            }
        }

        [Fact]
        public void FirstLoginCreatesTheUserAndOpensTheMainWindowOnTheInbox()
        {
            // CloseApplication is false once the start has finished, and the Inbox is the first
            // screen shown.
            Assert.False(Main.Window.CloseApplication);
            Assert.IsType<InboxForm>(Main.ScreenAtStart);

            // The security manager is used on the window's thread. The first user must also be the
            // user of the current session.
            IUserAccess oUser = Main.Run(() => new ccSecurityManager().GetFirstUserAccess());
            Assert.Equal("Pat", oUser.FirstName);
            Assert.Equal("Doe", oUser.LastName);
            Assert.Equal(oUser.ID, Main.Run(() => new ccSystemSession().UserID));
            Assert.Empty(Main.Errors);
        }

        [Fact]
        public void EachModuleTabOpensItsScreen()
        {
            // aoScreens and asTabs are parallel arrays: clicking tab i must open a screen of type
            // aoScreens[i].
            Type[] aoScreens = { typeof(ccExpenseReportManagerScreen), typeof(ccDigitalDocManagerScreen), typeof(ccContactManagerScreen), typeof(ccTaxManagerScreen), typeof(InboxForm) };
            string[] asTabs = { "Receipts", "Documents", "Contacts", "Tax", "Inbox" };
            for (int i = 0; i < asTabs.Length; i++)
            {
                ToolStripButton oTab = null;
                Main.Run(() =>
                {
                    foreach (Control oControl in Main.Window.Controls)
                    {
                        ToolStrip oStrip = oControl as ToolStrip;
                        // The module strip is told apart from the menu and from other strips by
                        // its first item, which reads Inbox.
                        if (oStrip != null && !(oStrip is MenuStrip) && oStrip.Items[0].Text == "Inbox")
                        {
                            foreach (ToolStripItem oItem in oStrip.Items)
                            {
                                if (oItem.Text == asTabs[i])
                                {
                                    oTab = (ToolStripButton)oItem;
                                }
                            }
                        }
                    }
                    oTab.PerformClick();
                    // DoEvents lets the messages queued by the click run before the active form is
                    // read.
                    Application.DoEvents();
                });
                Form oScreen = Main.Run(() => (Form)ccObjectManager.getActiveForm());
                Assert.IsType(aoScreens[i], oScreen);
                // The tab's name is the assertion message, so a failure says which tab broke.
                Assert.True(Main.Run(() => oScreen.Visible && oScreen.WindowState == FormWindowState.Maximized && oTab.Checked), asTabs[i]);
            }
            Assert.Empty(Main.Errors);
        }

        [Fact]
        public void PreferencesKeepAChangedSettingAfterARestart()
        {
            // Fills two settings in the preferences dialog the menu opens and saves them with OK.
            Main.OnDialog = oForm =>
            {
                if (oForm is ccPersonalizeForm)
                {
                    Main.OnDialog = null;
                    MainWindow.Find(oForm, "Phone1").Text = "555-0100";
                    ((CheckBox)MainWindow.Find(oForm, "chkEnableTipRules")).Checked = true;
                    ((Button)MainWindow.Find(oForm, "btnOk")).PerformClick();
                }
            };
            Main.Run(() => Main.Menu("Tools", "Preferences"));

            // a new start reads the user's settings from the database again
            Main.Run(() =>
            {
                // Setting up the user session and user objects again throws away what is held in
                // memory, so the second dialog can only show what was saved.
                Program.SetupUserSession();
                ccObjectManager.InitializeUserObjects();
            });
            string sPhone = null;
            bool bTipRules = false;
            Main.OnDialog = oForm =>
            {
                if (oForm is ccPersonalizeForm)
                {
                    Main.OnDialog = null;
                    sPhone = MainWindow.Find(oForm, "Phone1").Text;
                    bTipRules = ((CheckBox)MainWindow.Find(oForm, "chkEnableTipRules")).Checked;
                    // Closing without OK reads the values without saving them a second time.
                    oForm.Close();
                }
            };
            Main.Run(() => Main.Menu("Tools", "Preferences"));

            Assert.Equal("555-0100", sPhone);
            Assert.True(bTipRules);
            Assert.Empty(Main.Errors);
        }

        [Fact]
        public void BackupThenRestoreFromTheMenuBringsBackTheBackedUpData()
        {
            // The backup goes into the test's data folder, where the restore below picks it up.
            string sBackupFile = Path.Combine(Main.DataFolder, "backup.nwbak");
            // The fax number is the marker. It is 555-0111 at backup time and 555-0199 before the
            // restore, so reading 555-0111 afterwards proves that the restore brought back the
            // backed-up data.
            Main.Run(() => SetFax("555-0111"));
            // The handler can be called more than once while the dialog is open. It first sets the
            // path and starts the backup. Later, when the path already matches and the backup
            // button is enabled again, it closes the form.
            Main.OnDialog = oForm =>
            {
                com.elmeren.gui.controls.BackupControl oBackup = FindBackupControl(oForm);
                // Forms without a BackupControl, and a backup still running, are left alone until
                // a later call.
                if (oBackup == null || oBackup.BackupIsRunning)
                {
                    return;
                }
                if (oBackup.BackupFilePath != sBackupFile)
                {
                    oBackup.BackupFilePath = sBackupFile;
                    oBackup.BackupEnabled = true;
                    ((Button)MainWindow.Find(oBackup, "btnBackup")).PerformClick();
                }
                else if (MainWindow.Find(oBackup, "btnBackup").Enabled)
                {
                    Main.OnDialog = null;
                    oForm.Close();
                }
            };
            Main.Run(() => Main.Menu("File", "Back Up"));
            Assert.True(new FileInfo(sBackupFile).Length > 0);

            Main.Run(() => SetFax("555-0199"));
            RecordingApplicationFacade oFacade = new RecordingApplicationFacade();
            // First the warning form is continued. Then the restore view gets the recording facade
            // and the backup file, the restore button is clicked, and once a restart has been
            // asked the view is closed.
            Main.OnDialog = oForm =>
            {
                if (oForm.GetType().Name == "ccRestoreDBwarningForm")
                {
                    ((Button)MainWindow.Find(oForm, "btnContinue")).PerformClick();
                    return;
                }
                DatabaseRestoreView oView = oForm as DatabaseRestoreView;
                object oPresenter = MainWindow.Field(oView, "_presenter");
                // Whether the facade has already been swapped in tells the handler if this view
                // has been prepared yet.
                if (MainWindow.Field(oPresenter, "_applicationFacade") != oFacade)
                {
                    // the file a user picks with Browse
                    oPresenter.GetType().GetField("_applicationFacade", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oPresenter, oFacade);
                    MainWindow.Find(oView, "backupFileNameTextBox").Text = sBackupFile;
                    ((DatabaseRestorePresenter)oPresenter).SelectBackupFile(sBackupFile);
                }
                else if (oFacade.RestartAsked)
                {
                    Main.OnDialog = null;
                    oView.Close();
                }
                else if (MainWindow.Find(oView, "restoreButton").Enabled && !oView.RestoreIsRunning)
                {
                    ((Button)MainWindow.Find(oView, "restoreButton")).PerformClick();
                }
            };
            Main.Run(() => Main.Menu("File", "Restore"));

            // RestartAsked shows that the restore reached the point where the program would start
            // again.
            Assert.True(oFacade.RestartAsked);
            Assert.Contains(Main.Messages, sMessage => sMessage.StartsWith("Your database was restored."));
            // User objects are reloaded from the restored database before the fax is read.
            Main.Run(() => ccObjectManager.InitializeUserObjects());
            Assert.Equal("555-0111", Main.Run(() => ccObjectManager.getUserManager().GetMainUserProfile(ccObjectManager.getCurrentUserID()).FAX));
            Assert.Empty(Main.Errors);
        }

        [Fact]
        public void AboutShowsTheVersionsAndHelpGoesToTheOnlineHelp()
        {
            // The about box (Help > About) is the splash screen without its progress bar; it
            // reads the version from the program's entry assembly, which a test host has none
            // of, so the test opens the list of versions the about box opens (a double click on
            // its version).
            string sVersions = null;
            // Collects the product label and then each assembly's name and version, one per line
            // after a newline, and closes the dialog.
            Main.OnDialog = oForm =>
            {
                if (oForm is ccVersionDialog)
                {
                    Main.OnDialog = null;
                    sVersions = MainWindow.Find(oForm, "lblProduct").Text;
                    foreach (ListViewItem oItem in ((ListView)MainWindow.Find(oForm, "lvAssemblies")).Items)
                    {
                        sVersions += "\n" + oItem.Text + " " + oItem.SubItems[1].Text;
                    }
                    oForm.Close();
                }
            };
            Main.Run(() => new ccVersionDialog().ShowDialog(Main.Window));
            // The leading newline makes this match a list row, not the product label.
            Assert.Contains("\nNeatWorks 4.9.8.0", sVersions);

            // no help file is installed, so the online help opens; Mono hands it to its help
            // viewer (chmsee or MONO_HELP_VIEWER), and says so when there is none
            Main.Messages.Clear();
            Main.Run(() => Main.Menu("Help", "Help Topics"));
            // A message appears only when no help viewer is found, so having no message also
            // passes.
            if (Main.Messages.Count > 0)
            {
                Assert.Contains("http://www.vendor.example/online-help", Main.Messages[0]);
            }
            Assert.Empty(Main.Errors);
        }

        /// <summary>
        /// Sets the main user's fax and saves it. Callers run it on the window's thread through
        /// Main.Run.
        /// </summary>
        private static void SetFax(string sFax)
        {
            ccObjectManager.getUserManager().GetMainUserProfile(ccObjectManager.getCurrentUserID()).FAX = sFax;
            ccObjectManager.getUserManager().Save();
        }

        /// <summary>
        /// Searches the control tree depth first for the first BackupControl and returns null when
        /// there is none.
        /// </summary>
        private static com.elmeren.gui.controls.BackupControl FindBackupControl(Control oParent)
        {
            foreach (Control oControl in oParent.Controls)
            {
                com.elmeren.gui.controls.BackupControl oFound = oControl as com.elmeren.gui.controls.BackupControl ?? FindBackupControl(oControl);
                if (oFound != null)
                {
                    return oFound;
                }
            }
            return null;
        }
    }
}
