using System;
using System.IO;
using System.Windows.Forms;
using com.elmeren.database.utilities;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.Presenters;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.user.security;
using com.elmeren.utilities;
using ElmeRen.Inbox.Forms;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// What Program.Main does after the licence check, on new database files of a folder of the
    /// test's own: the first login of a new user, the main window, the preferences.
    /// </summary>
    public class MainWindowTests
    {
        private static ccID FreshDatabaseWithNewUser(string firstName)
        {
            DBConnection.CloseConnections();
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = Path.Combine(Path.GetTempPath(), "MainTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            DatabaseCreator.CreateMissingDatabaseFiles();
            ccObjectManager.setUserAccess(null);
            ccObjectManager.setSystemSession(null);

            ccID userID = new ccID(enumObjectTypes.UserAccess);
            new FirstTimeLoginUtil().InitializeUserAccessAndUserSettings("pat", userID, firstName, "Doe", TaxCategoryCountry.US);
            return userID;
        }

        private const string sNO_PROFILE_DESCRIPTORS = "A new user's main profile needs the user-profile grid descriptors (type 3) of the schema and their store; without them ccGridDescriptorManager seeds them through a default profile that does not exist yet";
        private const string sNO_INBOX_RESOURCES = "The Inbox bins' own resources (ElmeRen.Inbox.Controls.InboxItemBin.resources) are not embedded yet; the Inbox shows an error dialog";

        [Fact(Skip = sNO_PROFILE_DESCRIPTORS)]
        public void FirstLoginCreatesTheUserWhoLogsInNextTime()
        {
            ccID userID = FreshDatabaseWithNewUser("Pat");

            IUserAccess user = new ccSecurityManager().GetFirstUserAccess();
            Assert.Equal(userID, user.ID);
            Assert.Equal("Pat", user.FirstName);
            Assert.Equal(userID, new ccSystemSession().UserID);
        }

        [Fact(Skip = sNO_INBOX_RESOURCES)]
        public void MainWindowOpensOnTheInbox()
        {
            FreshDatabaseWithNewUser("Pat");
            using (MDIParent mainWindow = new MDIParent())
            {
                Assert.False(mainWindow.CloseApplication);
                mainWindow.Show();
                Application.DoEvents();
                Assert.IsType<InboxForm>(ccObjectManager.getActiveForm());
            }
        }

        [Fact(Skip = sNO_PROFILE_DESCRIPTORS)]
        public void ProfileChangesAreKept()
        {
            ccID userID = FreshDatabaseWithNewUser("Pat");
            ccUserManager userManager = ccObjectManager.getUserManager();
            userManager.GetMainUserProfile(userID).Phone1 = "555-0100";
            userManager.Save();

            Assert.Equal("555-0100", new ccUserManager().GetMainUserProfile(userID).Phone1);
        }
    }
}
