/*
 * Saves a categorised contact through one Outlook Application and quits. A second Application then
 * must still find the category, the contact and its EntryID, save an edit in place, and leave the
 * contacts folder empty after Delete. StandIns.Outlook.xml is deleted at the start and at the end,
 * and Assert.Single expects exactly the one contact this test saved.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace StandIns.Tests
{
	public class OutlookTests
	{
		[Fact]
		public void KeepsContactsAndCategoriesInItsFileAcrossSessions()
		{
			File.Delete("StandIns.Outlook.xml");
			Application outlook = new ApplicationClass();
			outlook.GetNamespace("MAPI").Categories.Add("Key Customer");
			ContactItem contact = (ContactItem)outlook.CreateItem(OlItemType.olContactItem);
			contact.FirstName = "Ann";
			contact.LastName = "Smith";
			contact.Categories = "Key Customer";
			contact.Save();
			outlook.Quit();

			NameSpace mapi = new ApplicationClass().GetNamespace("MAPI");
			// Outlook collections are indexed from 1, so this is the first category.
			Assert.Equal("Key Customer", mapi.Categories[1].Name);
			Items items = mapi.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items;
			ContactItem saved = (ContactItem)Assert.Single(items.Cast<object>());
			Assert.Equal(contact.EntryID, saved.EntryID);
			Assert.Equal("Ann Smith", saved.FullName);
			Assert.Equal("Key Customer", saved.Categories);
			saved.LastName = "Jones";
			saved.Save();
			Assert.Equal("Jones", ((ContactItem)mapi.GetItemFromID(contact.EntryID)).LastName);
			saved.Delete();
			Assert.Equal(0, mapi.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Count);
			File.Delete("StandIns.Outlook.xml");
		}
	}
}
