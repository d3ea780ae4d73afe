/*
 * Tests drive each contact-sync job through the Configure Sync dialog and ccContactSyncManager,
 * each inside a fresh SyncFixture that clears contacts and sync links and, for the Plaxo tests
 * that need it, starts a local Plaxo server. All form and database work goes through
 * SyncFixture.Run, so it happens on the program's UI thread. The fixture answers message boxes and
 * keeps their texts; after a sync, the last of fixture.Messages holds the summary the asserts
 * read. Plaxo tests use OtherPlaxoClient as a second client of the same account to feed contacts
 * in and see what the program sent. Outlook tests go through Outlook interop on the default
 * contacts folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using com.elmeren.database.factories;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using DevComponents.DotNetBar;
using ElmeRen.Plaxo.API;
using MiraTro.Components.Database;
using Microsoft.Office.Interop.Outlook;
using PlaxoServer;
using Xunit;

namespace Sync.Tests
{
    /// <summary>
    /// One test per contact-sync job, run as the contacts screen runs them: the Configure Sync
    /// dialog, then ccContactSyncManager for the Sync button.
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// Clicks a tab of the Configure Sync dialog.
        /// </summary>
        private static void ChooseTab(Form dialog, string tab)
        {
            // Find searches nested controls, and the cast fails if tcTabs is not a DotNetBar tab
            // control.
            DevComponents.DotNetBar.TabControl tabs = (DevComponents.DotNetBar.TabControl)SyncFixture.Find(dialog, "tcTabs");
            // Single throws when no tab, or more than one tab, has the given name, so a renamed
            // tab fails here rather than leaving the wrong page showing.
            tabs.SelectedTab = tabs.Tabs.Cast<TabItem>().Single(t => t.Name == tab);
        }

        #region Plaxo
        /// <summary>
        /// Another Plaxo client of the same account, standing for the user's other address books.
        /// </summary>
        private sealed class OtherPlaxoClient
        {
            /// <summary>
            /// Each instance is a client of its own, with a client id of its own, so the server
            /// keeps its changes apart from the program's.
            /// </summary>
            private readonly PlaxoManager _manager = new PlaxoManager(PlaxoProductionMode.Production, "Sync.Tests", "Linux");
            /// <summary>
            /// Timestamp from the last sync. It is passed back as LastSyncTimestamp so each fast
            /// sync returns only what changed since the previous call.
            /// </summary>
            private DateTime _anchor;

            public OtherPlaxoClient()
            {
                _manager.PlaxoClientID = _manager.GetNewPlaxoClientID();
                _manager.PlaxoUserLogin = ContactStore.TestLogin;
                _manager.PlaxoPassword = ContactStore.TestPassword;
                _manager.Login();
                PlaxoSync sync = new PlaxoSync(new PlaxoContactCollection());
                // The slow sync sends an empty collection; its use here is the first timestamp for
                // _anchor, so later calls see only contacts changed after construction.
                _manager.PerformSlowSync(sync);
                _anchor = sync.NewSyncTimestamp;
            }

            /// <summary>
            /// Sends one contact and returns what the server has for this client since last time.
            /// </summary>
            public List<PlaxoContact> Sync(PlaxoContactSyncAction action = PlaxoContactSyncAction.Add, string firstName = null, string company = null)
            {
                PlaxoContactCollection contacts = new PlaxoContactCollection();
                // With no firstName nothing is sent, so Sync() with no arguments only fetches.
                if (firstName != null)
                {
                    // The item id is built from the first name alone, so a Replace for a name
                    // refers to the item an earlier Add for that name made, as PlaxoSyncBothWays
                    // relies on.
                    contacts.Add(new PlaxoContact(action) { ItemID = "other-" + firstName, FirstName = firstName, LastName = "Other", Company = company });
                }
                _manager.PingServer();
                PlaxoSync sync = new PlaxoSync(contacts) { LastSyncTimestamp = _anchor };
                _manager.PerformFastSync(sync);
                _anchor = sync.NewSyncTimestamp;
                // Adds and updates are joined into one list; deletions the server returns are not
                // included.
                return sync.ReturnContactsToAdd.Cast<PlaxoContact>().Concat(sync.ReturnContactsToUpdate.Cast<PlaxoContact>()).ToList();
            }
        }

        /// <summary>
        /// The Plaxo settings as the Configure Sync dialog saves them after choosing Plaxo.
        /// </summary>
        private static void ConfigurePlaxo()
        {
            // Writes the settings straight into the user session, skipping the dialog, which
            // ConfigurePlaxoSync tests separately.
            SyncFixture.Run(() =>
            {
                ccUserSession session = ccObjectManager.getUserSession();
                // DateTime.MinValue is also the value the reset tool leaves, as ResetPlaxoSync
                // checks.
                session.LastDateTimeSynced = DateTime.MinValue;
                session.ContactSyncType = ContactSyncType.Plaxo;
                session.PlaxoClientUserID = ContactStore.TestLogin;
                session.PlaxoClientPassword = ContactStore.TestPassword;
                session.PlaxoClientID = "";
                session.save();
            });
        }

        private static void Sync(ContactSyncType type)
        {
            // A modal box shown by the sync runs a nested message loop on the UI thread, where the
            // fixture's timer answers it, so Run returns only once the sync and its summary box
            // are done.
            SyncFixture.Run(() => ccContactSyncManager.LaunchAppropriateSyncMechanism(type));
        }

        private static string TestLogin(Form dialog, string password)
        {
            SyncFixture.Run(() =>
            {
                SyncFixture.Find(dialog, "tbPlaxoPassword").Text = password;
                ((Button)SyncFixture.Find(dialog, "btnPlaxoTest")).PerformClick();
            });
            // The login test finishes later than the click, so this polls from the test thread
            // until the result label shows and the wait indicator is hidden.
            SyncFixture.WaitFor(() => SyncFixture.Find(dialog, "lblTestSuccessful").Visible && !SyncFixture.Find(dialog, "pbTestWait").Visible);
            return SyncFixture.Run(() => SyncFixture.Find(dialog, "lblTestSuccessful").Text);
        }

        [Fact]
        public void ConfigurePlaxoSync()
        {
            // true starts the local Plaxo server that the Test button logs in to.
            using (SyncFixture fixture = new SyncFixture(true))
            {
                SyncFixture.Run(() =>
                {
                    ccUserSession session = ccObjectManager.getUserSession();
                    // Starting from None makes the IsSyncConfigured check below meaningful.
                    session.ContactSyncType = ContactSyncType.None;
                    session.PlaxoClientID = "";
                    session.save();
                });
                Assert.False(SyncFixture.Run(() => ccContactSyncManager.IsSyncConfigured()));
                // The dialog is built on the UI thread and handed back so later Run calls can keep
                // driving the same open form.
                Form dialog = SyncFixture.Run(() =>
                {
                    ConfigureContactSync configure = new ConfigureContactSync();
                    configure.Show();
                    // The button that chooses Plaxo lives on the tiAdvanced tab.
                    ChooseTab(configure, "tiAdvanced");
                    ((Button)SyncFixture.Find(configure, "btnChoosePlaxo")).PerformClick();
                    SyncFixture.Find(configure, "tbPlaxoLogin").Text = ContactStore.TestLogin;
                    return configure;
                });
                // A wrong password must report a failure before the right one is tried against the
                // same dialog.
                Assert.StartsWith("Login failed.", TestLogin(dialog, "wrong"));
                Assert.Equal("Login test successful!", TestLogin(dialog, ContactStore.TestPassword));
                SyncFixture.Run(() =>
                {
                    ((Button)SyncFixture.Find(dialog, "btnPlaxoSave")).PerformClick();
                    // Reloading makes the in-memory session show what the dialog saved, not what
                    // was set before.
                    ccObjectManager.getUserSession().load();
                });
                Assert.Equal(ContactSyncType.Plaxo, SyncFixture.Run(() => ccObjectManager.getUserSession().ContactSyncType));
                Assert.True(SyncFixture.Run(() => ccContactSyncManager.IsSyncConfigured()));
            }
        }

        [Fact]
        public void ThePlaxoPasswordIsNotStoredAsTypedAndIsReadBack()
        {
            using (new SyncFixture())
            {
                SyncFixture.Run(() =>
                {
                    ccUserSession session = ccObjectManager.getUserSession();
                    // Runs SQL with @User bound to the current user's id as a Guid and returns the
                    // scalar result; the UPDATE below uses it for its side effect only.
                    Func<string, object> stored = sql =>
                    {
                        NeatCommand command = new NeatCommand(sql, DBConnection.GetConnection());
                        command.Parameters.Add(Parameter.New("@User", ccObjectManager.getCurrentUserID().ToGuid()));
                        return command.ExecuteScalar();
                    };
                    session.PlaxoClientPassword = "open sesame";
                    session.save();
                    // Compares the raw stored column with the typed text; only inequality is
                    // checked, not the stored form.
                    Assert.NotEqual("open sesame", stored("SELECT SessionValue FROM UserSessionValue WHERE SessionValueId = 70 AND UserId = @User"));
                    session.load();
                    // Reading the session back must still give the typed text.
                    Assert.Equal("open sesame", session.PlaxoClientPassword);

                    // a session saved before keeps its password
                    stored("UPDATE UserSessionValue SET SessionValue = 'older words' WHERE SessionValueId = 70 AND UserId = @User");
                    session.load();
                    // A stored value that is not in the saved form is handed back as it stands.
                    Assert.Equal("older words", session.PlaxoClientPassword);
                });
            }
        }

        [Fact]
        public void PlaxoSyncBothWays()
        {
            // The local Plaxo server is needed because the program and OtherPlaxoClient both sync
            // with it.
            using (SyncFixture fixture = new SyncFixture(true))
            {
                ConfigurePlaxo();
                SyncFixture.MakeContact("Ann", "Lee", "Acme");
                OtherPlaxoClient other = new OtherPlaxoClient();
                // Bob exists only on the server; Ann exists only locally.
                other.Sync(PlaxoContactSyncAction.Add, "Bob", "Globex");

                Sync(ContactSyncType.Plaxo);
                // Only the local contact counts as added to Plaxo; Bob comes the other way.
                Assert.Contains("Number added to Plaxo: 1", fixture.Messages.Last());
                Assert.Equal("Globex", SyncFixture.Contacts()["Bob"]);
                // The other client's next fetch must now hold the contact the program pushed.
                Assert.Equal("Acme", other.Sync().Single(c => c.FirstName == "Ann").Company);

                // EditContact sleeps just over a second so the change falls after the last sync
                // time.
                SyncFixture.EditContact("Ann", "Acme Two");
                // Replace uses the same item id the Add gave Bob, so the server updates that item.
                other.Sync(PlaxoContactSyncAction.Replace, "Bob", "Globex Two");
                Sync(ContactSyncType.Plaxo);
                Assert.Equal("Globex Two", SyncFixture.Contacts()["Bob"]);
                Assert.Equal("Acme Two", other.Sync().Single(c => c.FirstName == "Ann").Company);
                // Two contacts after the second round shows updates were applied in place, not
                // added as copies.
                Assert.Equal(2, SyncFixture.Contacts().Count);
            }
        }

        [Fact]
        public void ResetPlaxoSync()
        {
            using (SyncFixture fixture = new SyncFixture(true))
            {
                ConfigurePlaxo();
                SyncFixture.MakeContact("Ann", "Lee", "Acme");
                Sync(ContactSyncType.Plaxo);
                // One ContactSync row for Plaxo records the link made for the single contact.
                Assert.Equal(1, SyncFixture.SyncRows(enumProductToSyncWith.Plaxo));

                // The tool deletes the Plaxo sync rows and reports how many; the fixture then
                // reloads the session.
                SyncFixture.ResetWithTool("cmdResetPlaxoSync");
                Assert.Contains("(1 sync entries deleted.)", fixture.Messages.Last());
                Assert.Equal(0, SyncFixture.SyncRows(enumProductToSyncWith.Plaxo));
                // The reset also puts the last sync time back to DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, SyncFixture.Run(() => ccObjectManager.getUserSession().LastDateTimeSynced));

                // With no link left, the contact is sent again and counted as an add.
                Sync(ContactSyncType.Plaxo);
                Assert.Contains("Number added to Plaxo: 1", fixture.Messages.Last());
                // The new sync writes a fresh link row, back to one.
                Assert.Equal(1, SyncFixture.SyncRows(enumProductToSyncWith.Plaxo));
                Assert.Single(SyncFixture.Contacts());
                // the contact went with the id the server knows: it holds it once
                Assert.Single(XElement.Load(Path.Combine(fixture.Folder, "Plaxo.xml")).Descendants("Contact"));
            }
        }

        /// <summary>
        /// A contact's id read back from the database is the text it was made with.
        /// </summary>
        [Fact]
        public void ContactIdReadBackEqualsTheOneMade()
        {
            using (new SyncFixture())
            {
                string made = SyncFixture.MakeContact("Ann", "Lee", "Acme");
                // Filters out deleted rows; with one contact made, the first row returned is that
                // contact.
                string readBack = SyncFixture.Run(() => new NeatCommand("SELECT ContactId FROM Contact WHERE Deleted = 0", DBConnection.GetConnection()).ExecuteScalar().ToString());
                Assert.Equal(made, readBack);
            }
        }
        #endregion

        #region Outlook
        private static ContactItem[] OutlookContacts()
        {
            // Cast throws if the default contacts folder holds items that are not ContactItem.
            return new ApplicationClass().GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Cast<ContactItem>().ToArray();
        }

        /// <summary>
        /// Every contact gets the same last name; the item is returned so a test can change it and
        /// Save again.
        /// </summary>
        private static ContactItem AddToOutlook(string firstName, string company, string categories)
        {
            ContactItem contact = (ContactItem)new ApplicationClass().CreateItem(OlItemType.olContactItem);
            contact.FirstName = firstName;
            contact.LastName = "Olson";
            contact.CompanyName = company;
            contact.Categories = categories;
            contact.Save();
            return contact;
        }

        /// <summary>
        /// Chooses Outlook in the Configure Sync dialog, sets a direction and what to sync, and
        /// saves.
        /// </summary>
        private static void ConfigureOutlook(string direction, string nrContacts, string outlookContacts, Action<Form> choose = null)
        {
            SyncFixture.Run(() =>
            {
                ConfigureContactSync dialog = new ConfigureContactSync();
                dialog.Show();
                ChooseTab(dialog, "tiAdvanced");
                ((Button)SyncFixture.Find(dialog, "btnChooseOutlook")).PerformClick();
                // The Outlook options are on their own tab, which is used only after Outlook is
                // chosen on tiAdvanced.
                ChooseTab(dialog, "tiConfigureOutlook");
                // Three radio buttons: sync direction, which local contacts and which Outlook
                // contacts take part.
                foreach (string radioButton in new[] { direction, nrContacts, outlookContacts })
                {
                    ((RadioButton)SyncFixture.Find(dialog, radioButton)).PerformClick();
                    ((RadioButton)SyncFixture.Find(dialog, radioButton)).Checked = true;
                }
                // Lets a test fill in the combo box that a filtering option needs before OK saves.
                if (choose != null)
                {
                    choose(dialog);
                }
                ((Button)SyncFixture.Find(dialog, "btnOk")).PerformClick();
                // The dialog is shown non-modally, so it is disposed here once OK has saved.
                dialog.Dispose();
            });
        }

        [Fact]
        public void OutlookSyncOneWayByContactType()
        {
            using (SyncFixture fixture = new SyncFixture())
            {
                SyncFixture.MakeContact("Ann", "Lee", "Acme", "Client");
                SyncFixture.MakeContact("Cid", "Roe", "Initech", "Vendor");
                AddToOutlook("Olga", "Umbrella", "");
                // One way from local to Outlook, only local contacts of type Client, against all
                // Outlook contacts.
                ConfigureOutlook("rbNRtoOL", "rbNRCategory", "rbAllOutlookContacts", dialog =>
                {
                    var types = (DevExpress.XtraEditors.ComboBoxEdit)SyncFixture.Find(dialog, "cmbNRContactType");
                    types.SelectedItem = types.Properties.Items.Cast<object>().First(i => i.ToString() == "Client");
                });

                Sync(ContactSyncType.Outlook);
                // Only the Client contact is sent; the Vendor contact is filtered out.
                Assert.Contains("Number added to MS Outlook: 1", fixture.Messages.Last());
                // The contact already in Outlook stays there, and one-way sync does not bring it
                // into the local list, as the next assert shows.
                Assert.Equal(new[] { "Ann", "Olga" }, OutlookContacts().Select(c => c.FirstName).OrderBy(n => n));
                Assert.Equal(new[] { "Ann", "Cid" }, SyncFixture.Contacts().Keys.OrderBy(n => n));

                SyncFixture.EditContact("Ann", "Acme Two");
                Sync(ContactSyncType.Outlook);
                // The edited contact is counted as updated in Outlook, not added again.
                Assert.Contains("Number updated in MS Outlook: 1", fixture.Messages.Last());
                Assert.Equal("Acme Two", OutlookContacts().Single(c => c.FirstName == "Ann").CompanyName);
                // Two Outlook contacts after the edit show no copy was made.
                Assert.Equal(2, OutlookContacts().Length);
            }
        }

        [Fact]
        public void OutlookSyncBothWaysByCategory()
        {
            using (SyncFixture fixture = new SyncFixture())
            {
                SyncFixture.MakeContact("Ann", "Lee", "Acme");
                ContactItem carl = AddToOutlook("Carl", "Hooli", "Business, VIP");
                AddToOutlook("Dora", "Vandelay", "Personal");
                // Both ways, all local contacts, and only Outlook contacts filed under the
                // Business category.
                ConfigureOutlook("rbBothWays", "rbAllNRContacts", "rbOLCategory", dialog =>
                    ((DevExpress.XtraEditors.ComboBoxEdit)SyncFixture.Find(dialog, "cmbOutlookContactCategory")).EditValue = "Business");

                Sync(ContactSyncType.Outlook);
                // The contact whose categories include Business is brought in; the Personal one is
                // not.
                Assert.Equal(new[] { "Ann", "Carl" }, SyncFixture.Contacts().Keys.OrderBy(n => n));
                // The local contact goes to Outlook whatever its category.
                Assert.Equal(new[] { "Ann", "Carl", "Dora" }, OutlookContacts().Select(c => c.FirstName).OrderBy(n => n));

                SyncFixture.EditContact("Ann", "Acme Two");
                // The Outlook item is changed and saved while the local contact is edited, so both
                // directions carry an update.
                carl.CompanyName = "Hooli Two";
                carl.Save();
                Sync(ContactSyncType.Outlook);
                Assert.Equal("Hooli Two", SyncFixture.Contacts()["Carl"]);
                Assert.Equal("Acme Two", OutlookContacts().Single(c => c.FirstName == "Ann").CompanyName);
                // Three Outlook contacts after the second sync show the updates made no copies.
                Assert.Equal(3, OutlookContacts().Length);
            }
        }

        [Fact]
        public void ResetOutlookSync()
        {
            using (SyncFixture fixture = new SyncFixture())
            {
                SyncFixture.MakeContact("Ann", "Lee", "Acme");
                // One way, all local contacts, all Outlook contacts: the simplest setup that makes
                // one link row.
                ConfigureOutlook("rbNRtoOL", "rbAllNRContacts", "rbAllOutlookContacts");
                Sync(ContactSyncType.Outlook);
                Assert.Equal(1, SyncFixture.SyncRows(enumProductToSyncWith.Outlook));

                SyncFixture.ResetWithTool("cmdResetOutlookSync");
                // After the reset, no Outlook sync rows are left.
                Assert.Equal(0, SyncFixture.SyncRows(enumProductToSyncWith.Outlook));
                Assert.Equal(DateTime.MinValue, SyncFixture.Run(() => ccObjectManager.getUserSession().LastDateTimeSynced));

                Sync(ContactSyncType.Outlook);
                // With its link gone, the same contact is counted as added again.
                Assert.Contains("Number added to MS Outlook: 1", fixture.Messages.Last());
                Assert.Equal(1, SyncFixture.SyncRows(enumProductToSyncWith.Outlook));
            }
        }
        #endregion
    }
}
