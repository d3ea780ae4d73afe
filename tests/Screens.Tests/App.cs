using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Screens.Tests
{
    /// <summary>
    /// The main program as Program.Main joins it after its licence step (which refuses without a
    /// key): new database files in a folder of their own, the user session, the main window.
    /// Every window call runs on one UI thread with a message loop.
    /// </summary>
    public sealed class App : IDisposable
    {
        private static App _instance;
        private readonly Thread _uiThread;
        private Control _pump;
        internal string DataFolder { get; private set; }

        internal static App Instance
        {
            get { return _instance ?? (_instance = new App()); }
        }

        private App()
        {
            var ready = new ManualResetEvent(false);
            _uiThread = new Thread(() =>
            {
                _pump = new Control();
                IntPtr handle = _pump.Handle;
                var answerer = new System.Windows.Forms.Timer { Interval = 200 };
                answerer.Tick += (s, e) => AnswerDialogs();
                answerer.Start();
                ready.Set();
                Application.Run();
            });
            _uiThread.SetApartmentState(ApartmentState.STA);
            _uiThread.IsBackground = true;
            _uiThread.Start();
            ready.WaitOne();

            Run(() =>
            {
                DBConnection.CloseConnections();
                DataFolder = Path.Combine(Path.GetTempPath(), "ScreensTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
                ccNameFactory.DEFAULT_DB_DATA_FOLDER = DataFolder;
                // The keyword index, too, is the tests' own: the machine's is written by other runs.
                typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, Path.Combine(DataFolder, "idx") + Path.DirectorySeparatorChar);
                DatabaseCreator.CreateMissingDatabaseFiles();
            });
        }

        private MDIParent _main;

        /// <summary>
        /// The main window, made as Program.Main makes it after the licence step: the user session
        /// of the last start, then the window (which asks a first user's name).
        /// </summary>
        internal MDIParent Main
        {
            get
            {
                if (_main == null)
                {
                    OnDialog = FirstLogin;
                    Run(() =>
                    {
                        Program.SetupUserSession();
                        _main = new MDIParent();
                        _main.Show();
                    });
                    OnDialog = null;
                }
                return _main;
            }
        }

        /// <summary>
        /// The first start asks for the user's name.
        /// </summary>
        private static void FirstLogin(Form form)
        {
            if (form.Name == "FirstTimeLoginForm")
            {
                Set(form, "txtFirstName", "Test");
                Set(form, "txtLastName", "User");
                Click(form, "btnOK");
            }
        }

        internal static Control Find(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found on " + parent.Name);
            return found[0];
        }

        internal static void Set(Control parent, string name, string text)
        {
            Find(parent, name).Text = text;
        }

        internal static void Click(Control parent, string name)
        {
            ((Button)Find(parent, name)).PerformClick();
        }

        /// <summary>
        /// What a Yes/No message box is answered (OK boxes get OK).
        /// </summary>
        internal DialogResult Answer = DialogResult.Yes;

        /// <summary>
        /// Texts of the message boxes answered so far.
        /// </summary>
        internal readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Details of the errors the program reported in its error dialog.
        /// </summary>
        internal readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Called for any other modal window the code opens; it must close it.
        /// </summary>
        internal Action<Form> OnDialog;

        private void AnswerDialogs()
        {
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (!form.Modal || !form.Visible)
                {
                    continue;
                }
                Type type = form.GetType();
                if (type.Name == "MessageBoxForm")
                {
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    Messages.Add((string)type.GetField("msgbox_text", flags).GetValue(form));
                    var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", flags).GetValue(form);
                    form.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? Answer
                                      : buttons == MessageBoxButtons.RetryCancel || buttons == MessageBoxButtons.AbortRetryIgnore ? DialogResult.Cancel
                                      : DialogResult.OK;
                }
                else if (form is com.elmeren.gui.forms.tips.ccFormTipForm || form is com.elmeren.gui.forms.tips.ccBalloonTip)
                {
                    // a new user's tips are closed as they come, as he reads them
                    form.Close();
                }
                else if (form.Name == "ccErrorForm")
                {
                    // the program's error dialog: its detail is kept for the failing test
                    Errors.Add(Find(form, "txtErrorMessage").Text);
                    form.Close();
                }
                else if (OnDialog != null)
                {
                    try
                    {
                        OnDialog(form);
                    }
                    catch (Exception e)
                    {
                        // a check that fails while a dialog is answered fails the test, not leaves the dialog open
                        Errors.Add(e.ToString());
                        form.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the action on the UI thread and rethrows what it throws.
        /// </summary>
        internal void Run(Action action)
        {
            Exception error = null;
            _pump.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            if (error != null)
            {
                throw new Exception(error.Message + string.Join("\n", Errors.ToArray()), error);
            }
        }

        internal T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Lets the message loop handle what is queued (layout, focus, posted events).
        /// </summary>
        internal void Pump()
        {
            Run(() => Application.DoEvents());
        }

        internal T Screen<T>(enumObjectTypes eScreen) where T : Form
        {
            return Run(() =>
            {
                Main.OpenManagerScreen(eScreen, false);
                Application.DoEvents();
                return (T)ccObjectManager.GetManagerScreen(eScreen);
            });
        }

        public void Dispose()
        {
        }
    }
}
