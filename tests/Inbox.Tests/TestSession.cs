using System;
using System.IO;
using com.elmeren.database.utilities;
using com.elmeren.gui.forms.Presenters;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;

namespace Inbox.Tests
{
    /// <summary>
    /// What the program has done once the licence check and the first login are passed: new
    /// database files in a folder of the test's own, a new user who is logged in, and the global
    /// objects (grid columns, lists, user settings) loaded.
    /// </summary>
    internal static class TestSession
    {
        public static ccID UserID { get; private set; }

        public static string DataFolder { get; private set; }

        private static long _errorLogStart;

        private static string ErrorLogFile
        {
            get { return Path.Combine(ccLogger.getLogFolder(), "NEAT_Error.log"); }
        }

        /// <summary>
        /// What the program logged as errors since the session began (the error dialog is not
        /// shown in the tests; its text goes to the log as always).
        /// </summary>
        public static string NewErrors()
        {
            if (!File.Exists(ErrorLogFile))
                return "";
            string text = File.ReadAllText(ErrorLogFile);
            text = _errorLogStart < text.Length ? text.Substring((int)_errorLogStart) : "";
            // The log is the machine's: only the entries of this process are wanted.
            string mine = "Assembly Base: " + new Uri(AppDomain.CurrentDomain.BaseDirectory).AbsoluteUri;
            var entries = text.Split(new[] { "-----------------------------------------------------" }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join("", Array.FindAll(entries, e => e.Contains(mine)));
        }

        public static void FreshDatabaseWithNewUser()
        {
            ccErrorLogger.bMasterSuppressVisibleErrorForm = true;
            _errorLogStart = File.Exists(ErrorLogFile) ? File.ReadAllText(ErrorLogFile).Length : 0;
            DBConnection.CloseConnections();
            DataFolder = Path.Combine(Path.GetTempPath(), "InboxTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = DataFolder;
            // The keyword index, too, is the test's own: the machine's is written by other runs.
            typeof(ccNameFactory).GetField("LUCENE_INDEX_FOLDER").SetValue(null, Path.Combine(DataFolder, "idx") + Path.DirectorySeparatorChar);
            DatabaseCreator.CreateMissingDatabaseFiles();
            ccObjectManager.setSystemSession(null);

            UserID = new ccID(enumObjectTypes.UserAccess);
            new FirstTimeLoginUtil().InitializeUserAccessAndUserSettings("pat", UserID, "Pat", "Doe", TaxCategoryCountry.US);
            ccObjectManager.InitializeGlobalObjects(true, false);
        }
    }
}
