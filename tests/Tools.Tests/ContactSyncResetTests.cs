/*
 * Tests the contact-sync reset tool against a fresh set of database files in a temp folder made
 * for each test. The constructor closes open connections, points the default data folder at that
 * folder and creates the database files. Dispose closes connections again before deleting the
 * folder, so no connection still holds the files when they go. Scalar runs one parameterized
 * statement on the shared connection, and SyncRows counts ContactSync rows for one product id.
 * CloseWindowsWhile runs a blocking action while a WinForms timer closes the windows it opens and
 * records their titles, so the tests can drive modal dialogs and the tool's Main with no one at
 * the screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The contact-sync reset tool (NRContactSyncReset) on database files of its own, made by MiraTro.Components's DatabaseCreator.
    /// </summary>
    [Collection("Windows")]
    public class ContactSyncResetTests : IDisposable
    {
        /// <summary>
        /// Fixed user id under which both session values are stored in the reset test.
        /// </summary>
        private const string SystemUser = "00000000-0000-0000-0000-000000000001";
        /// <summary>
        /// The form type from the tool's assembly; its constructor, its button field and its static
        /// Main are all reached by reflection.
        /// </summary>
        private static readonly Type _formType = typeof(NRContactSyncReset.ccNRContactSyncResetForm);
        /// <summary>
        /// A new GUID per test instance keeps runs apart; the path ends with a directory separator,
        /// the form in which it is assigned to DEFAULT_DB_DATA_FOLDER.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "syncreset-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public ContactSyncResetTests()
        {
            // Closing first drops any connection still tied to another folder before the data
            // folder changes.
            DBConnection.CloseConnections();
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = _folder;
            // Creates whichever database files are missing from the new folder, which here is all
            // of them because the folder name is new.
            DatabaseCreator.CreateMissingDatabaseFiles();
        }

        public void Dispose()
        {
            DBConnection.CloseConnections();
            // The delete is recursive and runs only after the connections are closed.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Any statement, inserts included, goes through ExecuteScalar; callers that insert ignore
        /// what it returns.
        /// </summary>
        private static object Scalar(string sql, params Parameter[] parameters)
        {
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.AddRange(parameters);
            return command.ExecuteScalar();
        }

        private static int SyncRows(short productId)
        {
            // COUNT(*) comes back as an object and is converted to int; after the reset test,
            // product 0 gives 2 and product 2 gives 0.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ContactSync WHERE ContactSyncProductId = @Product", new Parameter("@Product", productId)));
        }

        /// <summary>
        /// Runs the action while a timer closes each window it finds open (only modal ones when asked),
        /// and gives back the titles of the windows it closed.
        /// </summary>
        internal static List<string> CloseWindowsWhile(Action action, bool modalOnly)
        {
            var titles = new List<string>();
            // A Windows Forms timer ticks through the UI thread's message loop, so it fires only
            // while the action pumps messages, for example inside a modal dialog's loop. Each
            // window stays open for up to about 300 ms.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies OpenForms before any form is closed, because closing removes
                    // forms from that collection during the loop. With modalOnly, forms opened by
                    // Show are skipped.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !modalOnly || f.Modal).ToList())
                    {
                        titles.Add(form.Text);
                        form.Close();
                    }
                };
                // The timer is disposed as soon as the action returns, so windows opened after
                // that are not closed.
                timer.Start();
                action();
            }
            return titles;
        }

        [Fact]
        public void ResetPlaxoClearsOnlyPlaxoRowsAndTheLastSyncDate()
        {
            // The product lookup is filled only when it is empty, with ids 0, 1 and 2 in array
            // order, so the ContactSync rows below have matching product entries.
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM contactsyncproductlookup_system")) == 0)
            {
                // the ids of enumProductToSyncWith
                var products = new[] { "Outlook", "Act", "Plaxo" };
                for (short id = 0; id < products.Length; id++)
                {
                    Scalar("INSERT INTO contactsyncproductlookup_system (ContactSyncProductId, ContactSyncProductName) VALUES (@Id, @Name)",
                           new Parameter("@Id", id), new Parameter("@Name", products[id]));
                }
            }
            // Two rows for product 0 and three for product 2; the reset must remove the three and
            // leave the two.
            foreach (short product in new short[] { 0, 0, 2, 2, 2 })
            {
                // New GUIDs for each row's id and contact keep the rows distinct.
                Scalar("INSERT INTO ContactSync (ContactSyncId, ContactId, ExternalId, ContactSyncProductId, Deleted) VALUES (@Id, @Contact, 'x', @Product, 0)",
                       new Parameter("@Id", Guid.NewGuid()), new Parameter("@Contact", Guid.NewGuid()), new Parameter("@Product", product));
            }
            // Session values 36 and 37 start with the same text. Afterwards only 36 must read
            // DateTime.MinValue, which shows the reset changes one value and leaves its neighbour.
            foreach (var value in new[] { 36, 37 })
            {
                Scalar("INSERT INTO UserSessionValue (SessionValueId, SessionValue, UserId) VALUES (@Id, '12/1/2026 10:00:00 AM', @User)",
                       new Parameter("@Id", value), new Parameter("@User", new Guid(SystemUser)));
            }

            // With nonPublic true, Activator can call a parameterless constructor that is not
            // public.
            using (var form = (Form)Activator.CreateInstance(_formType, true))
            {
                // Show rather than ShowDialog leaves the form non-modal, so the modal-only closer
                // leaves it open while the click runs.
                form.Show();
                // The button is a private instance field, read by name.
                var resetPlaxo = (Button)_formType.GetField("cmdResetPlaxoSync", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // PerformClick runs the click handler on this thread. Exactly one modal window
                // must come up during it, with this title.
                var dialogs = CloseWindowsWhile(resetPlaxo.PerformClick, true);
                Assert.Equal(new[] { "Plaxo Sync Reset" }, dialogs);
            }

            Assert.Equal(0, SyncRows(2));
            Assert.Equal(2, SyncRows(0));
            // The column holds text, so the expected value is DateTime.MinValue formatted in the
            // current culture.
            Assert.Equal(DateTime.MinValue.ToString(), Scalar("SELECT SessionValue FROM UserSessionValue WHERE SessionValueId = 36"));
            Assert.Equal("12/1/2026 10:00:00 AM", Scalar("SELECT SessionValue FROM UserSessionValue WHERE SessionValueId = 37"));
        }

        [Fact]
        public void RefusesWhileTheMainProgramRuns()
        {
            // A copy of /bin/sleep under the main program's executable name, so a process with
            // that name is running while Main checks.
            var mainProgram = Path.Combine(_folder, "NeatWorks");
            File.Copy("/bin/sleep", mainProgram);
            // chmod makes the copy executable, and WaitForExit ensures that has happened before
            // the copy is started.
            Process.Start("chmod", "+x \"" + mainProgram + "\"").WaitForExit();
            var main = _formType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // The argument 30 keeps the process alive for thirty seconds. Kill in finally ends it
            // early even when an assertion fails.
            using (var running = Process.Start(mainProgram, "30"))
            {
                try
                {
                    // With modalOnly false every open form is closed, and the refusal window must
                    // be the only one seen.
                    var windows = CloseWindowsWhile(() => main.Invoke(null, null), false);
                    Assert.Equal(new[] { "Cannot Reset" }, windows);
                    // Main's Application.Exit left a quit message for the next message loop
                    Application.DoEvents();
                }
                finally
                {
                    running.Kill();
                }
            }
        }
    }
}
