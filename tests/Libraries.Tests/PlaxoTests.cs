/*
 * Tests a Plaxo client library against a local replacement server. The first test runs the
 * library's non-public reply interpreter on a canned reply. The second starts a PlaxoService on
 * port 18461, backed by a fresh temp XML file. It then drives two clients through login, slow
 * sync, mapping of new items, fast sync and a stale anchor, and finally checks that the data file
 * kept the edit.
 */
using System;
using System.IO;
using System.Reflection;
using ElmeRen.Plaxo.API;
using PlaxoServer;
using Xunit;

namespace Libraries.Tests
{
	public class PlaxoTests
	{
		static PlaxoManager Client(bool login)
		{
			// Each call asks for a new client ID and sets the test account's credentials; passing
			// false lets the caller change the password before logging in.
			PlaxoManager manager = new PlaxoManager(PlaxoProductionMode.Production, "Libraries.Tests", "Linux");
			manager.PlaxoClientID = manager.GetNewPlaxoClientID();
			manager.PlaxoUserLogin = ContactStore.TestLogin;
			manager.PlaxoPassword = ContactStore.TestPassword;
			if (login)
				manager.Login();
			return manager;
		}

		static PlaxoContact Contact(PlaxoContactSyncAction action, string itemId, string name)
		{
			return new PlaxoContact(action) { ItemID = itemId, DisplayName = name, FirstName = name };
		}

		[Fact]
		public void ReadsLatin1EscapesAndKeepsPlusSignsInContactFields()
		{
			Type type = typeof(PlaxoManager).Assembly.GetType("ElmeRen.Plaxo.API.PlaxoInterpreter");
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			// The interpreter type is non-public, so it is created through reflection, with the
			// raw reply text as its only constructor argument.
			object interpreter = Activator.CreateInstance(type, flags, null, new object[] { "['Header', 'ProtoVer', '1']\n['/Header']\n" +
				"['Status', 'Code', '200', 'Message', 'OK']\n['Add', 'Type', 'Contact', 'ServerItemID', 'S1'], ['Data', 'JobTitle', 'Caf\\xe9 A+B',]\n" }, null);
			Assert.True((bool)type.GetMethod("InterpretReturnMessage", flags).Invoke(interpreter, null));
			PlaxoContactCollection contacts = (PlaxoContactCollection)type.GetProperty("ContactCollection", flags).GetValue(interpreter, null);
			Assert.Equal("Caf\u00e9 A+B", Assert.Single(contacts).JobTitle);
		}

		[Fact]
		public void LogsInAndSyncsContactsWithTheReplacementServer()
		{
			// A unique file name gives each run an empty store, which is why the first ping below
			// expects a slow sync.
			string dataFile = Path.Combine(Path.GetTempPath(), "plaxo-test-" + Guid.NewGuid().ToString("N") + ".xml");
			PlaxoService service = new PlaxoService(dataFile);
			service.Start(18461);
			try
			{
				// login: a wrong password is refused, the test account's is taken
				PlaxoManager other = Client(false);
				Assert.StartsWith("PLXI:", other.PlaxoClientID);
				other.PlaxoPassword = "wrong";
				Assert.Throws<PlaxoAuthenticationException>(() => other.Login());
				Assert.False(other.IsLoggedIn);
				other.PlaxoPassword = ContactStore.TestPassword;
				Assert.True(other.Login());
				Assert.NotNull(other.Uhid);

				// another client puts Bob on the server
				Assert.Equal(PlaxoSyncType.Slow, other.PingServer());
				PlaxoContactCollection bob = new PlaxoContactCollection();
				bob.Add(Contact(PlaxoContactSyncAction.Add, "b1", "Bob"));
				PlaxoSync otherSync = new PlaxoSync(bob);
				other.PerformSlowSync(otherSync);

				// slow sync: sends Ann and gets Bob back
				PlaxoManager manager = Client(true);
				PlaxoContactCollection ann = new PlaxoContactCollection();
				ann.Add(Contact(PlaxoContactSyncAction.Replace, "a1", "Ann"));
				PlaxoSync slow = new PlaxoSync(ann);
				manager.PerformSlowSync(slow);
				Assert.Equal("Bob", Assert.Single(slow.ReturnContactsToAdd).DisplayName);
				// Contacts the server adds must get local item IDs before MapNewAdditions reports
				// them back; once mapped, the next ping expects no sync.
				foreach (PlaxoContact added in slow.ReturnContactsToAdd)
					added.ItemID = "a2";
				manager.MapNewAdditions(slow);
				Assert.Equal(PlaxoSyncType.None, manager.PingServer());

				// fast sync carries an edit of Ann, which the other client then receives
				PlaxoContactCollection edit = new PlaxoContactCollection();
				PlaxoContact edited = Contact(PlaxoContactSyncAction.Replace, "a1", "Ann");
				// Quote, ampersand, percent, plus, CRLF and a non-ASCII letter together check that
				// the whole round trip escapes and decodes correctly.
				edited.JobTitle = "Chief O'Neil & 100% +1\r\nZoë";
				edit.Add(edited);
				PlaxoSync fast = new PlaxoSync(edit) { LastSyncTimestamp = slow.NewSyncTimestamp };
				manager.PerformFastSync(fast);
				Assert.Equal(0, fast.ReturnContactsToAdd.Count + fast.ReturnContactsToUpdate.Count);

				// The fast sync moved the server past the other client's anchor, so that client is
				// told to fast-sync.
				Assert.Equal(PlaxoSyncType.Fast, other.PingServer());
				PlaxoSync otherFast = new PlaxoSync(new PlaxoContactCollection()) { LastSyncTimestamp = otherSync.NewSyncTimestamp };
				other.PerformFastSync(otherFast);
				PlaxoContact received = Assert.Single(otherFast.ReturnContactsToAdd);
				Assert.Equal("Ann", received.DisplayName);
				Assert.Equal(edited.JobTitle, received.JobTitle);

				// a fast sync with a stale anchor is refused
				PlaxoSync stale = new PlaxoSync(new PlaxoContactCollection()) { LastSyncTimestamp = slow.NewSyncTimestamp };
				Assert.Throws<PlaxoSyncException>(() => manager.PerformFastSync(stale));
			}
			finally
			{
				// Stopping in finally frees the port even when an assertion fails; the data file
				// is read only after the stop.
				service.Stop();
			}
			Assert.Contains("Chief O'Neil", File.ReadAllText(dataFile));
			File.Delete(dataFile);
		}
	}
}
