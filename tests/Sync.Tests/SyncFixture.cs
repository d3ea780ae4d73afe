using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using PlaxoServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sync.Tests
{
    /// <summary>
    /// The main program as Program.Main joins it after its licence step (which refuses without a
    /// key): new database files, the first login, the main window with the contacts screen open,
    /// all on one UI thread. Each test starts with no contacts and no sync links, an empty Outlook
    /// data file and, when asked, a new Plaxo server on the port App.config names. Message boxes are answered OK/Yes and
    /// their texts kept.
    /// </summary>
    internal sealed class SyncFixture : IDisposable
    {
        /// <summary>
        /// The port of the Plaxo server address in App.config.
        /// </summary>
        private const int PlaxoPort = 18463;

        private static Form _pump;
        private static readonly List<string> _messages = new List<string>();
        private PlaxoService _plaxo;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "SyncTests", Guid.NewGuid().ToString("N"));

        public SyncFixture(bool withPlaxo = false)
        {
            if (_pump == null)
            {
                StartProgram();
            }
            Directory.CreateDirectory(Folder);
            File.Delete(ConfigurationManager.AppSettings["OutlookDataFile"]);
            if (withPlaxo)
            {
                _plaxo = new PlaxoService(Path.Combine(Folder, "Plaxo.xml"));
                _plaxo.Start(PlaxoPort);
            }
            Run(() =>
            {
                foreach (ccContact contact in ccContactFactory.getUsingModificationDate(DateTime.MinValue, false))
                {
                    contact.delete(false);
                }
                new NeatCommand("DELETE FROM ContactSync", DBConnection.GetConnection()).ExecuteNonQuery();
                _messages.Clear();
            });
        }

        private static void StartProgram()
        {
            // Under Mono, System.Web's first URL encoding (the Plaxo client's) puts its web
            // configuration system in place, which in a test AppDomain no longer reads App.config:
            // let it happen now and put the domain's own back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object ownConfigSystem = configSystem.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            configSystem.SetValue(null, ownConfigSystem);

            ManualResetEvent ready = new ManualResetEvent(false);
            Thread uiThread = new Thread(() =>
            {
                _pump = new Form { ShowInTaskbar = false, WindowState = FormWindowState.Minimized };
                _pump.Load += delegate { ready.Set(); };
                System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 200 };
                answerer.Tick += delegate { AnswerDialogs(); };
                answerer.Start();
                Application.Run(_pump);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            ready.WaitOne();

            Run(() =>
            {
                DBConnection.CloseConnections();
                ccNameFactory.DEFAULT_DB_DATA_FOLDER = Path.Combine(Path.GetTempPath(), "SyncTests", Guid.NewGuid().ToString("N"), "db") + Path.DirectorySeparatorChar;
                typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, Path.Combine(ccNameFactory.DEFAULT_DB_DATA_FOLDER, "idx") + Path.DirectorySeparatorChar);
                DatabaseCreator.CreateMissingDatabaseFiles();
                Program.SetupUserSession();
                MDIParent main = new MDIParent();
                main.Show();
                if (ccContactManagerScreen.ContactContainer == null)
                {
                    ccContactManagerScreen.createContactContainer();
                }
                main.OpenManagerScreen(enumObjectTypes.ContactManagerScreen, false);
                Application.DoEvents();
            });
        }

        private static void AnswerDialogs()
        {
            BindingFlags fields = BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal)
                {
                    continue;
                }
                switch (form.GetType().Name)
                {
                    case "MessageBoxForm":
                        _messages.Add((string)form.GetType().GetField("msgbox_text", fields).GetValue(form));
                        form.DialogResult = form.GetType().GetField("msgbox_buttons", fields).GetValue(form).Equals(MessageBoxButtons.YesNo)
                                            ? DialogResult.Yes : DialogResult.OK;
                        break;
                    case "ccErrorForm":
                        _messages.Add("ERROR " + Find(form, "txtErrorMessage").Text);
                        form.Close();
                        break;
                    case "FirstTimeLoginForm":
                        Find(form, "txtFirstName").Text = "Pat";
                        Find(form, "txtLastName").Text = "Doe";
                        ((Button)Find(form, "btnOK")).PerformClick();
                        break;
                }
            }
        }

        /// <summary>
        /// Texts of the message boxes answered since the test began.
        /// </summary>
        public List<string> Messages
        {
            get { return Run(() => new List<string>(_messages)); }
        }

        /// <summary>
        /// Runs the action on the UI thread and rethrows what it throws.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            _pump.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// A contact as the contacts screen saves one; returns its id.
        /// </summary>
        public static string MakeContact(string firstName, string lastName, string company, string contactType = "")
        {
            return Run(() =>
            {
                ccContact contact = (ccContact)ccContactManagerScreen.ContactContainer.createDocument();
                ccContactLineItem lineItem = (ccContactLineItem)contact.getLineItem();
                lineItem.FirstName = firstName;
                lineItem.LastName = lastName;
                lineItem.Company = company;
                lineItem.ContactTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetIDByValue(contactType, true).ToInt();
                contact.save();
                return lineItem.ID.ToString();
            });
        }

        /// <summary>
        /// The companies of the contacts the database holds now, by first name.
        /// </summary>
        public static Dictionary<string, string> Contacts()
        {
            return Run(() => ccContactFactory.getUsingModificationDate(DateTime.MinValue, false).Cast<ccContact>()
                                             .Select(c => (ccContactLineItem)c.getLineItem()).ToDictionary(c => c.FirstName, c => c.Company));
        }

        /// <summary>
        /// Changes the company of a saved contact, a second after the last sync (sync times count
        /// whole seconds).
        /// </summary>
        public static void EditContact(string firstName, string company)
        {
            Thread.Sleep(1100);
            Run(() =>
            {
                ccContact contact = ccContactFactory.getUsingModificationDate(DateTime.MinValue, false).Cast<ccContact>()
                                                    .Single(c => ((ccContactLineItem)c.getLineItem()).FirstName == firstName);
                ((ccContactLineItem)contact.getLineItem()).Company = company;
                contact.save();
            });
        }

        public static int SyncRows(enumProductToSyncWith product)
        {
            return Run(() => Convert.ToInt32(new NeatCommand("SELECT COUNT(*) FROM ContactSync WHERE ContactSyncProductId = " + (int)product, DBConnection.GetConnection()).ExecuteScalar()));
        }

        /// <summary>
        /// Presses a button of the contact-sync reset tool (NRContactSyncReset), then reads the user session
        /// again, as the main program does at its next start.
        /// </summary>
        public static void ResetWithTool(string button)
        {
            Run(() =>
            {
                Type toolType = Type.GetType("NRContactSyncReset.ccNRContactSyncResetForm, NRContactSyncReset", true);
                using (Form tool = (Form)Activator.CreateInstance(toolType, true))
                {
                    tool.Show();
                    ((Button)Find(tool, button)).PerformClick();
                    tool.Close();
                }
                ccObjectManager.getUserSession().load();
            });
        }

        public static Control Find(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return found[0];
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds (at most 20 seconds).
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Run(condition) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            Assert.True(Run(condition), "timed out");
        }

        public void Dispose()
        {
            if (Environment.GetEnvironmentVariable("SYNC_DEBUG") != null) foreach (string m in Messages) Console.WriteLine("MSG: " + m);
            if (_plaxo != null)
            {
                _plaxo.Stop();
            }
        }
    }
}
