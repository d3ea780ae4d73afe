using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;

namespace Main.Tests
{
    /// <summary>
    /// The main program as Program.Main joins it after its licence step (which refuses without a
    /// key), once per test run as in the program: new database files of the tests' own, the
    /// product's modules, the user session, the main window, whose first login is answered with
    /// Pat Doe. Everything runs on a UI thread of its own; the modal windows the code opens are
    /// answered by a watcher: message boxes (Yes or OK), the error dialog (its text is kept), and
    /// any other through OnDialog.
    /// </summary>
    internal sealed class MainWindow
    {
        private static MainWindow _instance;
        private Control _pump;

        public static MainWindow Instance
        {
            get { return _instance ?? (_instance = new MainWindow()); }
        }

        public MDIParent Window { get; private set; }

        public string DataFolder { get; private set; }

        /// <summary>
        /// The screen in front once the window was shown at the start.
        /// </summary>
        public Form ScreenAtStart { get; private set; }

        public readonly List<string> Messages = new List<string>();

        public readonly List<string> Errors = new List<string>();

        /// <summary>
        /// Called (on the UI thread, while the dialog runs) for the modal window in front that is
        /// neither a message box nor the error dialog.
        /// </summary>
        public Action<Form> OnDialog;

        private MainWindow()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                _pump = new Control();
                IntPtr handle = _pump.Handle;
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(200);
                    _pump.BeginInvoke((MethodInvoker)AnswerDialogs);
                }
            }) { IsBackground = true }.Start();

            Run(() =>
            {
                DBConnection.CloseConnections();
                DataFolder = Path.Combine(Path.GetTempPath(), "MainTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
                ccNameFactory.DEFAULT_DB_DATA_FOLDER = DataFolder;
                typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, Path.Combine(DataFolder, "idx") + Path.DirectorySeparatorChar);
                DatabaseCreator.CreateMissingDatabaseFiles();
                ProductConfiguration.DefaultModule = ProductModule.Inbox;
                ProductConfiguration.EnabledModules = ProductModule.Tax | ProductModule.Document | ProductModule.Receipt | ProductModule.BusinessCard | ProductModule.Inbox;

                OnDialog = FirstLogin;
                Program.SetupUserSession();
                Window = new MDIParent();
                Window.Show();
                Application.DoEvents();
                OnDialog = null;
                ScreenAtStart = (Form)ccObjectManager.getActiveForm();
            });
        }

        private static void FirstLogin(Form oForm)
        {
            FirstTimeLoginForm oLoginForm = oForm as FirstTimeLoginForm;
            if (oLoginForm != null)
            {
                Find(oLoginForm, "txtFirstName").Text = "Pat";
                Find(oLoginForm, "txtLastName").Text = "Doe";
                ((Button)Find(oLoginForm, "btnOK")).PerformClick();
            }
        }

        public static Control Find(Control oParent, string sName)
        {
            Control[] aoFound = oParent.Controls.Find(sName, true);
            if (aoFound.Length == 0)
            {
                throw new ArgumentException(sName + " not found on " + oParent.Name);
            }
            return aoFound[0];
        }

        public static object Field(object oTarget, string sName)
        {
            return oTarget.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oTarget);
        }

        /// <summary>
        /// Clicks a menu item of the main menu by the words its text begins with, e.g.
        /// "Tools", "Preferences".
        /// </summary>
        public void Menu(params string[] asPath)
        {
            ToolStripItemCollection oItems = null;
            foreach (Control oControl in Window.Controls)
            {
                if (oControl is MenuStrip)
                {
                    oItems = ((MenuStrip)oControl).Items;
                }
            }
            ToolStripMenuItem oItem = null;
            foreach (string sPart in asPath)
            {
                oItem = null;
                foreach (ToolStripItem oCandidate in oItems)
                {
                    if (oCandidate is ToolStripMenuItem && oCandidate.Text != null && oCandidate.Text.Replace("&", "").StartsWith(sPart))
                    {
                        oItem = (ToolStripMenuItem)oCandidate;
                    }
                }
                oItems = oItem.DropDownItems;
            }
            oItem.PerformClick();
        }

        private void AnswerDialogs()
        {
            Form oTop = null;
            foreach (Form oForm in new List<Form>(GetOpenForms()))
            {
                if (!oForm.Visible || oForm == Window || oForm.IsMdiChild)
                {
                    continue;
                }
                if (oForm.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(oForm, "msgbox_text"));
                    MessageBoxButtons eButtons = (MessageBoxButtons)Field(oForm, "msgbox_buttons");
                    oForm.DialogResult = eButtons == MessageBoxButtons.YesNo || eButtons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                    return;
                }
                if (oForm.Name == "ccErrorForm")
                {
                    Errors.Add(Find(oForm, "txtErrorMessage").Text);
                    oForm.Close();
                    return;
                }
                oTop = oForm;
            }
            Action<Form> oOnDialog = OnDialog;
            if (oTop != null && oOnDialog != null)
            {
                // later, so that a window this opens gets answered too
                oTop.BeginInvoke((MethodInvoker)delegate { oOnDialog(oTop); });
            }
        }

        private static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form oForm in Application.OpenForms)
            {
                yield return oForm;
            }
        }

        /// <summary>
        /// Runs the action on the UI thread and rethrows what it throws.
        /// </summary>
        public void Run(Action oAction)
        {
            Exception oError = null;
            _pump.Invoke((MethodInvoker)delegate
            {
                try
                {
                    oAction();
                }
                catch (Exception ex)
                {
                    oError = ex;
                }
            });
            if (oError != null)
            {
                throw new Exception(oError.Message + "\n" + string.Join("\n", Errors.ToArray()), oError);
            }
        }

        public T Run<T>(Func<T> oFunc)
        {
            T oResult = default(T);
            Run(() => { oResult = oFunc(); });
            return oResult;
        }

        /// <summary>
        /// Waits (at most a minute) until the condition, checked on the UI thread, holds.
        /// </summary>
        public bool WaitFor(Func<bool> oCondition)
        {
            for (int i = 0; i < 600; i++)
            {
                if (Run(oCondition))
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
