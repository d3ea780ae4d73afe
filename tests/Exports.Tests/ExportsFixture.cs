using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exports.Tests
{
    /// <summary>
    /// The main program as Program.Main joins it after its licence step (which refuses without a
    /// key): new database files, the user session, the main window with its first login; records
    /// are made through the screens as a user typing them in would.
    /// </summary>
    internal static class ExportsFixture
    {
        internal static MDIParent Main;

        /// <summary>
        /// Answers the program's windows for every test; jobs that ask for a file get the paths
        /// queued with Expect.
        /// </summary>
        internal static DialogDriver Dialogs;

        public static string TempFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ExportsTests", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Start()
        {
            if (Main == null)
            {
                UseNewDatabase();
            }
        }

        /// <summary>
        /// Points the program at new, empty database files and starts it on them.
        /// </summary>
        public static void UseNewDatabase()
        {
            if (Main != null)
            {
                // what a new start on other database files has: no window, lists or loaded folders
                Main.Dispose();
                ccListManager.Reset();
                ccObjectManager.getERContainerCache().clearCache();
                ccObjectManager.getDDContainerCache().clearCache();
                ccObjectManager.getContactContainerCache().clearCache();
            }
            DBConnection.CloseConnections();
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = TempFolder("db") + Path.DirectorySeparatorChar;
            // the keyword index of the test's own, not the machine's
            typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, TempFolder("idx") + Path.DirectorySeparatorChar);
            DatabaseCreator.CreateMissingDatabaseFiles();
            if (Dialogs == null)
            {
                Dialogs = new DialogDriver().On("FirstTimeLoginForm", form =>
                {
                    form.Controls.Find("txtFirstName", true).OfType<TextBox>().First().Text = "Pat";
                    form.Controls.Find("txtLastName", true).OfType<TextBox>().First().Text = "Doe";
                    DialogDriver.Click(form, "OK");
                });
            }
            ccObjectManager.setSystemSession(null);
            Program.SetupUserSession();
            Main = new MDIParent();
            Assert.False(Main.CloseApplication, string.Join("\n", Dialogs.Messages));
            Main.Show();
            Application.DoEvents();
        }

        public static IManagerScreen Screen(enumObjectTypes screen)
        {
            Main.OpenManagerScreen(screen, false);
            Application.DoEvents();
            return (IManagerScreen)ccObjectManager.GetManagerScreen(screen);
        }

        public static int ListId(enumObjectTypes list, string value)
        {
            return ccObjectManager.getListManager().getList(list).GetIDByValue(value, true).ToInt();
        }

        /// <summary>
        /// A saved receipt folder holding one receipt per (vendor, category, amount, date).
        /// </summary>
        public static acContainer FileReceipts(params object[] receipts)
        {
            Start();
            ccExpenseReport folder = new ccExpenseReport();
            for (int i = 0; i < receipts.Length; i += 4)
            {
                acDocument receipt = folder.createDocument();
                receipt.setValue("DocDate", receipts[i + 3]);
                receipt.getLineItem().setValue("VendorNameId", ListId(enumObjectTypes.VendorNameId, (string)receipts[i]));
                receipt.getLineItem().setValue("ExpenseCategoryId", ListId(enumObjectTypes.ExpenseCategoryId, (string)receipts[i + 1]));
                receipt.getLineItem().setValue("TotalAmount", Convert.ToDecimal(receipts[i + 2]));
            }
            folder.save();
            ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).addContainer(folder);
            return folder;
        }

        public static List<acDocument> Documents(acContainer folder)
        {
            return folder.getAllDocuments().Cast<acDocument>().OrderBy(d => d.getValue("DocDate") as string).ToList();
        }
    }
}
