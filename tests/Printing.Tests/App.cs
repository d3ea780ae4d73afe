using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Printing.Tests
{
    /// <summary>
    /// The main program as the tests use it: a fresh database in a folder of its own, the user
    /// session and main window the start makes after the licence check (the check itself refuses
    /// here, so the tests start behind it), all on one user-interface thread that every job runs on.
    /// </summary>
    internal static class App
    {
        private static Thread _uiThread;
        private static Form _host;
        private static Exception _startFailure;
        public static MDIParent Main;
        /// <summary>Closes the windows no job answers (error reports), noting their texts.</summary>
        public static Dialogs Unanswered;
        public static string Folder;
        /// <summary>Exceptions raised in window messages that no code caught (the program logs them).</summary>
        public static readonly System.Collections.Generic.List<string> UiExceptions = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Runs the job on the user-interface thread and waits for it; its exception is rethrown.
        /// </summary>
        public static void Run(Action job)
        {
            Start();
            Exception failure = null;
            Dialogs.Unexpected.Clear();
            _host.Invoke((MethodInvoker)delegate
            {
                try
                {
                    job();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            // a job on good input shows no window it does not ask for (an error report)
            if (failure == null && Dialogs.Unexpected.Count > 0)
                failure = new Exception("A window showed that the job does not open");
            if (failure != null)
                throw new Exception("The job failed: " + failure.Message + "\nWindows closed unanswered: " + string.Join("\n", Dialogs.Unexpected)
                    + "\nExceptions in window messages: " + string.Join("\n", UiExceptions), failure);
        }

        /// <summary>
        /// Opens a screen from the main window with all its items shown (its Show All).
        /// </summary>
        public static void Open(enumObjectTypes screen)
        {
            Main.OpenManagerScreen(screen, false);
            Application.DoEvents();
            ((IManagerScreen)ccObjectManager.GetManagerScreen(screen)).ShowAllItems();
            Application.DoEvents();
        }

        private static void Start()
        {
            lock (typeof(App))
            {
                if (_uiThread == null)
                {
                    var ready = new ManualResetEvent(false);
                    _uiThread = new Thread(() =>
                    {
                        _host = new Form { ShowInTaskbar = false, Text = "Printing tests", WindowState = FormWindowState.Minimized };
                        _host.Load += (s, e) => ready.Set();
                        Application.Run(_host);
                    });
                    _uiThread.SetApartmentState(ApartmentState.STA);
                    _uiThread.IsBackground = true;
                    _uiThread.Start();
                    ready.WaitOne();
                    _host.Invoke((MethodInvoker)delegate
                    {
                        try
                        {
                            StartProgram();
                        }
                        catch (Exception ex)
                        {
                            _startFailure = ex;
                        }
                    });
                }
                Assert.True(_startFailure == null, "The program did not start: " + _startFailure);
            }
        }

        /// <summary>
        /// What Program.Main does after the licence check: the database, the session, the main
        /// window with its first login (answered with a name and the US), then the test data.
        /// </summary>
        private static void StartProgram()
        {
            // the program's handlers of exceptions no code catches (they log them)
            typeof(Program).GetMethod("SetupExceptionHandlers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Application.ThreadException += (s, e) => UiExceptions.Add(e.Exception.GetType().Name + ": " + e.Exception.Message + " " + e.Exception.StackTrace.Split('\n')[0]);
            DBConnection.CloseConnections();
            Unanswered = Dialogs.Background();
            Folder = Path.Combine(Path.GetTempPath(), "PrintingTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = Folder;
            typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, Path.Combine(Folder, "idx") + Path.DirectorySeparatorChar);
            DatabaseCreator.CreateMissingDatabaseFiles();
            TestData.AddTaxCategories();

            // the modules Program.Main enables, each with its tab
            ProductConfiguration.EnabledModules = ProductModule.Tax | ProductModule.Document | ProductModule.Receipt | ProductModule.BusinessCard | ProductModule.Inbox;
            Program.SetupUserSession();
            using (var dialogs = new Dialogs().On("FirstTimeLoginForm", TestData.AnswerFirstLogin))
            {
                Main = new MDIParent();
            }
            Assert.False(Main.CloseApplication, "The first login was not completed");
            Main.Show();
            Application.DoEvents();
            TestData.Create();
        }
    }
}
